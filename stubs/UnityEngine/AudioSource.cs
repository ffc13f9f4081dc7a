// Stand-in for Unity's AudioSource: plays nothing, keeps whether it is playing.
namespace UnityEngine {
    public class AudioSource : Component {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }
}
