using UnityEngine;

/// <summary>
/// The saved sound setting; sound is on until the player turns it off.
/// </summary>
public class BaseSoundManager : Singleton<BaseSoundManager> {
    public bool IsSoundActive(){
        return PlayerPrefs.GetInt(GameSettings.PP_SOUND_ACTIVE, 1) == 1;
    }
}
