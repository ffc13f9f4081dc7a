// Stand-in for Unity's Component: a part attached to a GameObject.
using System.Linq;

namespace UnityEngine {
    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        /// <summary>
        /// Read-only in this stub; Unity's Component.tag can also be set.
        /// </summary>
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        public T GetComponentInParent<T>() {
            for (Transform current = transform; current != null; current = current.parent) {
                T found = current.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default;
        }
    }
}
