/*
 * Exposes a control type set in the inspector as read-only.
 */
using UnityEngine;

public class BtnControlType : MonoBehaviour {
    [SerializeField]
    private ControlType type;
	public ControlType Type 
	{
		get 
		{
			return type;
		}
	}
}
