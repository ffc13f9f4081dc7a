/*
 * Trigger child of a MissionPoint that tracks whether the player is present. Entering makes that
 * mission MissionsManager's current one, hands it the player and shows its window. Leaving hides
 * the window and clears the player.
 */
using UnityEngine;

public class MissionPointTrigger : MonoBehaviour {
    private bool collisioned = false;
    private MissionPoint missionPoint;

    public void Awake(){
        missionPoint = GetComponentInParent<MissionPoint>();
    }

    public void OnTriggerEnter(Collider col){
        // Player detection goes through the collider's parent tag; a collider with no parent is not
        // the player.
        if (missionPoint && col.gameObject.transform.parent != null && col.gameObject.transform.parent.tag.Equals("Player")) {
            Singleton<MissionsManager>.Instance.CurMissionPoint = missionPoint;
            collisioned = true;
            missionPoint.Player = col.gameObject.transform.parent.gameObject;
            missionPoint.showMission();
        }
    }

    public void OnTriggerExit(Collider col){
        if (missionPoint && col.gameObject.transform.parent != null && col.gameObject.transform.parent.tag.Equals("Player")) {
            // The current mission is kept while one is inited, so driving out of the trigger after
            // starting doesn't drop it.
            if(!Singleton<MissionsManager>.Instance.MissionInited)
                Singleton<MissionsManager>.Instance.CurMissionPoint = null;
            collisioned = true;
            missionPoint.Player = null;
            missionPoint.showMission(false);
        }
    }
}
