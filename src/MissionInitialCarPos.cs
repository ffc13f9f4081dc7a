/*
 * A start spot; a sole spot with order -1 serves any player.
 */
using UnityEngine;

public class MissionInitialCarPos: MonoBehaviour {
    [SerializeField]
    private int playerOrder = -1;

    public int PlayerOrder 
	{
		get 
		{
			return playerOrder;
		}
	}
}
