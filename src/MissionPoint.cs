/*
 * Base mission state and flow. A trigger child reports the player entering, which sets Player and
 * shows the mission window. initMission then freezes the car at the start spot that matches the
 * player's order and opens the timer. Update starts the mission on the first accelerate input,
 * then checks for failure and advances the timer each frame until the mission fails or a subclass
 * calls missionCompleted. Both endings run finishMission, which clears the state and hands control
 * back to MissionsManager, and then open the result window.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MissionPoint : MonoBehaviour {
    [SerializeField]
    private int scoreIndex;
    [SerializeField]
    private int maxTimeToCompleteInMin = 5;
    [SerializeField]
    private int maxTimeToCompleteInSec;
    [SerializeField]
    private int maxTimeToCompleteInMilsc;
    [SerializeField]
    private MissionType type;
    [SerializeField]
    private MissionInitialCarPos[] initialCarPos;

    private long maxTimeToCompleteInMs;
    private MissionPointTrigger trigger;
    protected bool shown = false;
    protected bool inited = false;
    protected bool started = false;
	protected bool completed = false;
    protected bool failed = false;
    protected bool notifiedFailed = false;
    private float startTime = 0;
    private float timer = 0;
    private GameObject player;
    private MissionResultType result;

    public int ScoreIndex 
	{
		get 
		{
			return scoreIndex;
		}
	}
    public MissionType Type 
	{
		get 
		{
			return type;
		}
	}
    public MissionInitialCarPos[] InitialCarPos 
	{
		get 
		{
			return initialCarPos;
		}
	}
    public GameObject Player 
	{
		get 
		{
			return player;
		}
		set 
		{
			// The player can't be replaced or cleared through this setter while the mission runs;
			// finishMission clears the field directly.
			if(!started) player = value;
		}
	}
    public float Timer 
	{
		get 
		{
			return timer;
		}
	}
	public long MaxTimeToCompleteInMs
	{
		get
		{
			return maxTimeToCompleteInMs;
		}
	}
	public bool Shown
	{
		get
		{
			return shown;
		}
	}
	public bool Inited
	{
		get
		{
			return inited;
		}
	}
	public bool Started
	{
		get
		{
			return started;
		}
	}

	public virtual void Awake(){
        // Falls back to child MissionInitialCarPos components when none were assigned in the
        // inspector.
        if (initialCarPos == null || (initialCarPos != null && initialCarPos.Length == 0))
            initialCarPos = GetComponentsInChildren<MissionInitialCarPos>();
		// Example: 2 min, 30 s and 500 ms give 120000 + 30000 + 500 = 150500 ms. A total of 0
		// means no time limit: the timeout check never fires and the timer never advances.
		maxTimeToCompleteInMs = maxTimeToCompleteInMin * 60 * 1000 + maxTimeToCompleteInSec * 1000 + maxTimeToCompleteInMilsc;
        trigger = GetComponentInChildren<MissionPointTrigger>();
	}

	public virtual void Start(){

	}

	public virtual void Update(){
        if (Player != null && inited) {
            if (!started) {
                MobileCarController carController = player.GetComponent<MobileCarController> ();
				// initMission leaves the car kinematic, so the first accelerate press is what
				// starts the mission and releases the car.
				if (carController != null && carController.accelKey)
                    startMission();
            } else if (started && !completed) {
                failed = checkMissionFailed();
                if(!failed && maxTimeToCompleteInMs > 0) {
                    timer += Time.deltaTime;
                    ((GameUIManager)Singleton<UIController>.Instance.Manager).showTime(timerInMilliseconds());
                } else if (failed && !notifiedFailed) {
                    // Ensures missionFailed runs once per initialization; initMission clears the
                    // flag.
                    notifiedFailed = true;
                    missionFailed();
                }
            }
        }
	}

	public virtual void LateUpdate(){

	}

	private MissionInitialCarPos getCurrentInitialCarPos(){
        MissionInitialCarPos currentInitialCarPos = null;
        if (initialCarPos != null && initialCarPos.Length > 0) {
            // A single spot with order -1 is used for any player. Otherwise the first spot whose
            // PlayerOrder equals the player's SelectedPlayerOrder.Order is chosen, and null is
            // returned with an error logged when nothing matches.
            if (initialCarPos.Length == 1 && initialCarPos[0].PlayerOrder == -1){
                currentInitialCarPos = initialCarPos[0];
            }else{
                SelectedPlayerOrder selectedPlayer = Player.GetComponent<SelectedPlayerOrder>();
                if (selectedPlayer != null){
                    int curPlayerOrder = selectedPlayer.Order;
                    foreach(MissionInitialCarPos initialPos in initialCarPos){
                        if(initialPos.PlayerOrder == curPlayerOrder){
                            currentInitialCarPos = initialPos;
                            break;
                        }
                    }
                    if(currentInitialCarPos == null)
                        GTDebug.logErrorAlways("Not found any MissionInitialCarPos with the current player order "+curPlayerOrder); 
                }else
                    GTDebug.logErrorAlways("Not found SelectedPlayerOrder");
            }
        } else
            GTDebug.logErrorAlways("Not found Initial car Positions");
        return currentInitialCarPos;
    }

    public void enableTrigger(bool enable = true){
        if (trigger)
            trigger.gameObject.SetActive(enable);
    }

	public virtual void setMissionResult(MissionResultType pResult){
        result = pResult;
    }

	public virtual void showMission(bool show = true){
		shown = show;
		((GameUIManager)Singleton<UIController>.Instance.Manager).showMissionWindow(type, show);
	}

	public virtual void initMission(){
        enableTrigger(false);

		completed = false;
        failed = false;
        notifiedFailed = false;
        timer = 0;
        startTime = Time.deltaTime;
        MissionInitialCarPos pos = getCurrentInitialCarPos();
        // Without a player or a matching spot the car is neither moved nor frozen, yet the mission
        // still becomes inited.
        if (player != null && pos != null) {
			player.GetComponent<Rigidbody> ().isKinematic = true;
			// Keeps the car's current height when the spot's local y is 0; x and z come from the
			// spot's world position.
			player.transform.position = new Vector3(pos.transform.position.x, pos.transform.localPosition.y == 0 ? player.transform.position.y : pos.transform.position.y, pos.transform.position.z);
			player.transform.rotation = pos.transform.rotation;
		}

		((GameUIManager)Singleton<UIController>.Instance.Manager).openTimerWin (timerInMilliseconds (), maxTimeToCompleteInMs);

		inited = true;
    }

	public virtual void startMission(){
		started = true;
        player.GetComponent<Rigidbody> ().isKinematic = false;
    }

	public virtual bool checkMissionFailed(){
        // Example: with a 150500 ms limit and the timer at 150.5 s, 150500 >= 150500 fails the
        // mission and records a timeout result.
        bool isFailed = maxTimeToCompleteInMs > 0 && timerInMilliseconds() >= maxTimeToCompleteInMs;
        if(isFailed) setMissionResult(MissionResultType.MISSION_FAILED_TIMEOUT);
        return isFailed;
    }

    public long timerInMilliseconds(){
        // The timer holds seconds as a float; the cast truncates it to whole milliseconds.
        return (long)TimeSpan.FromSeconds(timer).TotalMilliseconds;
    }

	public virtual void finishMission(){
        inited = false;
		started = false;
        // Clearing the player makes Update idle until the trigger sets a player again.
        player = null;
        Singleton<MissionsManager>.Instance.finishedCurrentMission();
    }

	public virtual void missionCompleted(){
		finishMission ();

        setMissionResult(MissionResultType.MISSION_COMPLETED);
        completed = true;
        failed = false;

        long currentTime = timerInMilliseconds();
        long bestScore = Singleton<ScoresHandler>.Instance.getBestScoreByIndex(scoreIndex);
        // A best score of 0 counts as no score yet, so any time is new. Otherwise lower is better:
        // for example, 90000 beats a best of 95000.
        bool isNewScore = bestScore == 0 || currentTime < bestScore;
        Singleton<ScoresHandler>.Instance.sendScoreToServerByIndex(scoreIndex, currentTime);

        ((GameUIManager)Singleton<UIController>.Instance.Manager).showMissionResultWindow(scoreIndex, isNewScore, result, currentTime, MaxTimeToCompleteInMs);
    }

	public virtual void missionFailed(){
        finishMission ();

        failed = true;
        completed = false;
            
        ((GameUIManager)Singleton<UIController>.Instance.Manager).showMissionResultWindow(scoreIndex, false, result, timerInMilliseconds(), MaxTimeToCompleteInMs);
	}
}
