using UnityEngine;

/// <summary>
/// Window offering the current mission; its start button inits it.
/// </summary>
public class MissionWin : MonoBehaviour {
    public void initMission(){
        Singleton<MissionsManager>.Instance.initMission();
    }
}
