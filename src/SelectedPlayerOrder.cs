using UnityEngine;

/// <summary>
/// Which of the player cars this is; missions pick their start spot by it.
/// </summary>
public class SelectedPlayerOrder : MonoBehaviour {
    [SerializeField]
    private int order;

    public int Order {
        get {
            return order;
        }
    }
}
