// Stand-in for Unity's Time, advanced by Engine.RunFrame.
namespace UnityEngine {
    public class Time {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; internal set; }
        public static float time { get; internal set; }
    }
}
