/*
 * A button that looks up the SoundController on the Player-tagged object at Awake and, when
 * pressed, starts or stops car sounds to match the global sound setting.
 */
using UnityEngine;

public class BtnCarSound : UIBaseButton {
    SoundController carSoundController;

    public override void Awake(){
        base.Awake();
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
            carSoundController = player.GetComponent<SoundController>();
    }

    /// <summary>
    /// The button can't be pressed when no Player or SoundController was found.
    /// </summary>
    protected override bool canPress(){
        return base.canPress() && carSoundController != null;
    }

	protected override void doPress(){
        base.doPress();
        if(Singleton<BaseSoundManager>.Instance.IsSoundActive())
            carSoundController.startSounds();
        else
            carSoundController.stopSounds();
    }
}
