// Stand-in for Unity's GameObject: a named, tagged object of the scene holding components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class GameObject : Object {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Unity sends Awake here when the object is active; this stub leaves Awake to the next
        /// Engine.RunFrame.
        /// </summary>
        public T AddComponent<T>() where T : Component {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => components.OfType<T>()
            .Concat(transform.children.Where(child => child.gameObject.activeSelf).SelectMany(child => child.gameObject.GetComponentsInChildren<T>()))
            .ToArray();

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        /// <summary>
        /// A tag that is not defined gives an empty array here; Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(obj => obj.activeInHierarchy && obj.tag == tag).ToArray();

        public void SendMessage(string methodName, object value) {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
                Engine.Send(script, methodName, value);
        }
    }
}
