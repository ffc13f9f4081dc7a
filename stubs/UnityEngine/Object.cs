// Stand-in for Unity's UnityEngine.Object: the base of what lives in a scene.
using System.Linq;

namespace UnityEngine {
    public class Object {
        public virtual string name { get; set; }

        public static implicit operator bool(Object obj) => obj != null;

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.scene.Where(obj => obj.activeInHierarchy).SelectMany(obj => obj.components.OfType<T>()).ToArray();
    }
}
