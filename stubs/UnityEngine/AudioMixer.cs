// Stand-in for Unity's UnityEngine.Audio namespace, which CDSoundIDs imports and does not use.
namespace UnityEngine.Audio {
    public class AudioMixer {
    }
}
