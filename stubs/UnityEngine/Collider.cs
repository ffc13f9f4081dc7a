// Stand-in for Unity's Collider: what a trigger message hands on.
namespace UnityEngine {
    public class Collider : Component {
    }
}
