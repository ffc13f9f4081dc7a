// Stand-in for Unity's Rigidbody: the motion values the scripts read and set.
namespace UnityEngine {
    public class Rigidbody : Component {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool isKinematic { get; set; }
    }
}
