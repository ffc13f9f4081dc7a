// Stand-in for Unity's Collision: what a collision message hands on, the object that hit.
namespace UnityEngine {
    public class Collision {
        public Collision(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }
}
