// Stand-in for Unity's MonoBehaviour: a script whose messages the engine's frame sends (see Engine).
using System.Collections;

namespace UnityEngine {
    public class MonoBehaviour : Component {
        internal bool awakeSent;
        internal bool startSent;

        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
    }
}
