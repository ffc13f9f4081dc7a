using UnityEngine;

/// <summary>
/// The car's engine sounds: its AudioSources.
/// </summary>
public class SoundController : MonoBehaviour {
    public void startSounds(){
        foreach (AudioSource source in GetComponentsInChildren<AudioSource>())
            source.Play();
    }

    public void stopSounds(){
        foreach (AudioSource source in GetComponentsInChildren<AudioSource>())
            source.Stop();
    }
}
