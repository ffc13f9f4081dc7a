// Stand-in for Unity's Application: Quit raises quitting, and the host ends.
using System;

namespace UnityEngine {
    public class Application {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }
}
