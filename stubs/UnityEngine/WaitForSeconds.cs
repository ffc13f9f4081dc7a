// Stand-in for Unity's WaitForSeconds: a coroutine's wait.
namespace UnityEngine {
    public class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
