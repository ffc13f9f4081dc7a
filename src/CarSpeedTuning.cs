using UnityEngine;

/// <summary>
/// Adds a constant push along the car's forward while the player accelerates, scaled by speedFactor per
/// physics step.
/// </summary>
public class CarSpeedTuning : MonoBehaviour {
    [SerializeField]
    private float speedFactor;

    private MobileCarController carController;
    private Rigidbody carBody;

    /// <summary>
    /// References come from the game manager's player at Awake, so the player must already exist
    /// then or both stay null.
    /// </summary>
    void Awake(){
        if (Singleton<GameController>.Instance.Manager.Player != null){
            carController = Singleton<GameController>.Instance.Manager.Player.GetComponent<MobileCarController>();
            carBody = Singleton<GameController>.Instance.Manager.Player.GetComponent<Rigidbody>();
        }

        if (carController == null)
            GTDebug.logErrorAlways("Not found MobileCarController");
        if (carBody == null)
            GTDebug.logErrorAlways("Not found Rigidbody");
    }

    void FixedUpdate(){
        // Skips all work when either component was missing, so the errors logged in Awake are the
        // only sign.
        if (carController && carBody) {
            // Pushes only when already moving, not reversing and holding accelerate; the push is
            // along the way the car faces.
            if(carBody.velocity.magnitude > 0 && !carController.reverse && carController.accelKey)
                carBody.velocity += carBody.transform.forward * Time.fixedDeltaTime * speedFactor;
        }
    }
}
