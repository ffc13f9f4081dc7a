using UnityEngine;

/// <summary>
/// One shared script of type T: the one in the scene, or a new object holding one when there is none.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
    public static T Instance {
        get {
            T instance = FindObjectOfType<T>();
            if (instance == null)
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
            return instance;
        }
    }
}
