using UnityEngine;

/// <summary>
/// The car's accelerate and reverse input, set by its control buttons.
/// </summary>
public class MobileCarController : MonoBehaviour {
    public bool accelKey;
    public bool reverse;
}
