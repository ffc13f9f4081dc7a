/*
 * Singleton that coordinates the MissionPoints found at Awake. While a mission runs, every other
 * mission object and the bills are hidden. initMission delegates to the current point and shows an
 * ad only if that point actually became inited. When the mission ends, finishedCurrentMission
 * re-enables its trigger, clears the current point and brings everything else back.
 */
using UnityEngine;

public class MissionsManager : Singleton<MissionsManager> {
    [SerializeField]
    private BillsSpawner billsSpawner;

    MissionPoint[] allMissions;
    MissionPoint curMissionPoint;
    public MissionPoint CurMissionPoint {
        get{ return curMissionPoint; }
        set{ curMissionPoint = value; }
    }

    public bool MissionShown {
        get { return curMissionPoint != null && curMissionPoint.Shown; }
    }
    public bool MissionInited {
        get { return curMissionPoint != null && curMissionPoint.Inited; }
    }
    public bool MissionStarted {
        get { return curMissionPoint != null && curMissionPoint.Started; }
    }

    void Awake () {
        allMissions = FindObjectsOfType<MissionPoint> ();
	}

	public void initMission(){
        // Does nothing until a trigger has set CurMissionPoint.
        if (curMissionPoint != null) {
            Singleton<GameController>.Instance.Manager.resetTimerForAdShowingDuringGameplay();
            foreach (MissionPoint curMission in allMissions) {
                if (curMission != curMissionPoint)
                    curMission.gameObject.SetActive (false);
            }
            if (billsSpawner != null && billsSpawner.gameObject.activeInHierarchy)
                billsSpawner.showAll(false);
            curMissionPoint.initMission ();
            if(curMissionPoint.Inited)
                Singleton<AdsHandler>.Instance.showRandomGameplayInterstitialOrVideoAd(0);
		}
	}

    public void finishedCurrentMission(){
        // Called from MissionPoint.finishMission while that mission is still current.
        curMissionPoint.enableTrigger();
        curMissionPoint = null;
        foreach (MissionPoint curMission in allMissions) {
            curMission.gameObject.SetActive (true);
        }
        if (billsSpawner != null && billsSpawner.gameObject.activeInHierarchy)
            billsSpawner.showAll(true);
    }

    public void getCheckPoint(){
        // Checkpoint hits advance only a FollowPathMission; other mission types ignore them.
        if(curMissionPoint.GetComponent<FollowPathMission>() != null)
            ((FollowPathMission)curMissionPoint).showNextCheckPoint();
    }
}
