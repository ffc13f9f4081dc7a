// Stand-in for Unity's SceneManager: loading ends the current scene's objects and tells the host the
// new scene's name, so that it builds that scene.
using System;

namespace UnityEngine.SceneManagement {
    public class SceneManager {
        public static event Action<string> sceneLoaded;

        public static void LoadScene(string sceneName) {
            foreach (GameObject obj in GameObject.scene)
                obj.destroyed = true;
            GameObject.scene.Clear();
            sceneLoaded?.Invoke(sceneName);
        }
    }
}
