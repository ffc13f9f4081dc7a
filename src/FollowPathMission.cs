/*
 * A mission where the player drives through the CheckPoint children in hierarchy order. All
 * checkpoints are hidden at Awake, and initMission shows the first. Each checkpoint hit reaches
 * showNextCheckPoint through MissionsManager.getCheckPoint; it hides the previous checkpoint and
 * shows the next, and completes the mission after the last. Besides the base timeout, the mission
 * fails once the player is maxDistanceToFailed or more from the active checkpoint.
 */
using UnityEngine;

public class FollowPathMission: MissionPoint {
    private bool playerIsSoFarCheckPoint = false;

    [SerializeField]
    private float maxDistanceToFailed = 500;

    private CheckPoint[] path;
    private int currentPointIndex = 0;
    private CheckPoint currentPoint;

    public override void Awake(){
        base.Awake();
        path = GetComponentsInChildren<CheckPoint> ();
        if (path == null)
            Debug.LogError (name + " no path found in children");
        else {
            disableAllCheckPoints();
        }
    }

    public override bool checkMissionFailed(){
        // Until showNextCheckPoint sets currentPoint during initMission, the player is never too
        // far.
        playerIsSoFarCheckPoint = currentPoint != null && Vector3.Distance(Player.transform.position, currentPoint.transform.position) >= maxDistanceToFailed;
        if(playerIsSoFarCheckPoint) setMissionResult(MissionResultType.MISSION_FAILED_PLAYER_SO_FAR);
        return base.checkMissionFailed() || playerIsSoFarCheckPoint;
    }

	public override void showMission (bool show)
    {
        // The best time is shown only when the current scores list has an entry at this mission's
        // index.
        if(show && GameSettings.Instance.CurrentScores.Count > ScoreIndex){
            long bestTime = Singleton<ScoresHandler>.Instance.getBestScoreByIndex(ScoreIndex);
            ((GameUIManager)Singleton<UIController>.Instance.Manager).showBestTime(ScoreIndex, bestTime, MaxTimeToCompleteInMs);
        }
        base.showMission(show);
    }

    public override void initMission(){
        if(path != null){
            base.initMission();
            // Reset so a restarted mission begins again from the first checkpoint.
            currentPointIndex = 0;
            showNextCheckPoint();
        }
    }

    public override void finishMission ()
    {
        base.finishMission ();
        // Hides the last shown checkpoint, if any was shown.
        if (currentPoint != null)
            currentPoint.gameObject.SetActive(false);
        currentPointIndex = 0;
    }

    private void disableAllCheckPoints(){
        foreach (CheckPoint point in path) {
            point.gameObject.SetActive(false);
        }
    }

    public void showNextCheckPoint(){
        // Example with 3 points: the first three calls show indices 0, 1 and 2, leaving the index
        // at 3. The fourth call hides index 2, finds no index 3, resets the index to 0 and
        // completes the mission.
        if (currentPointIndex > 0)
            path[currentPointIndex - 1].gameObject.SetActive(false);
        if (path.Length > currentPointIndex) {
            currentPoint = path[currentPointIndex];
            currentPoint.gameObject.SetActive(true);
            currentPointIndex++;
        } else {
            currentPointIndex = 0;
            missionCompleted();
        }
    }
}
