// Stand-in for Unity's MeshRenderer: only whether the mesh is drawn.
namespace UnityEngine {
    public class MeshRenderer : Component {
        public bool enabled { get; set; } = true;
    }
}
