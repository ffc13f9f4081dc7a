/*
 * Builds the whole game scene in code, then stands in for the engine and the player while it runs.
 * build creates each object through create, attaches scripts, fills their serialized fields by
 * name with Engine.SetField as a loaded scene would, and keeps references in public fields for the
 * caller. Objects made here get no Awake or Start yet; those come with the next frame, and only
 * for objects active in the hierarchy. frames advances time in fixed steps, drive moves the car to
 * a point, and enter and hit deliver the trigger and collision messages physics would send.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game scene as the engine loads it, and the engine's part while it runs: frames, the player's
/// driving and the physics' trigger and collision messages.
/// </summary>
public class GameScene {
    /// <summary>
    /// Seconds per frame, used as both Time.deltaTime and the fixed step; ten frames make one
    /// second of game time and four make 0.4 s.
    /// </summary>
    public const float FrameTime = 0.1f;

    public GameObject player;
    public Collider carCollider;
    public MobileCarController carController;
    public Rigidbody carBody;
    public AudioSource engineSound;
    public GameManager gameManager;
    public MissionWin missionWin;
    public BtnInitMission startButton;
    public GameObject timerWin;
    public GameObject resultWin;
    public GameObject carControlButtons;
    public Text bestTimeText;
    public Text timerText;
    public Text resultText;
    public BtnCarSound soundButton;
    public BtnExit exitButton;
    public FollowPathMission mission;
    public MissionPointTrigger trigger;
    public MissionInitialCarPos startSpot;
    public CheckPoint[] checkPoints;
    public MissionPoint otherMission;
    public BillsSpawner bills;
    public Camera mainCamera;
    public MeshRenderer nearMesh;
    public MeshRenderer farMesh;
    public RepositionableObject crate;

    public static GameScene build(){
        GameScene scene = new GameScene();
        // Tagged Player so that GameManager.Player, which searches by tag, finds this car; it is
        // also the tag named in the crate's tags list below.
        scene.player = create("Car", null, 0, 0, "Player");
        scene.carBody = scene.player.AddComponent<Rigidbody>();
        scene.carController = scene.player.AddComponent<MobileCarController>();
        scene.player.AddComponent<SoundController>();
        scene.engineSound = scene.player.AddComponent<AudioSource>();
        scene.player.AddComponent<SelectedPlayerOrder>();
        // The collider sits on a child object, so scripts handed it by enter see CarBody as its
        // gameObject and reach the car through its parent.
        scene.carCollider = create("CarBody", scene.player.transform).AddComponent<Collider>();

        // One object holds every manager, so GameController.Manager and UIController.Manager find
        // theirs with GetComponent, and Singleton Instance finds these instead of making new
        // objects.
        GameObject managers = create("Managers");
        managers.AddComponent<GameController>();
        scene.gameManager = managers.AddComponent<GameManager>();
        managers.AddComponent<UIController>();
        GameUIManager ui = managers.AddComponent<GameUIManager>();
        MissionsManager missions = managers.AddComponent<MissionsManager>();
        managers.AddComponent<ScoresHandler>();
        managers.AddComponent<BaseSoundManager>();
        Engine.SetField(managers.AddComponent<CDSettings>(), "currentScores", new List<string> { "best_time_path_mission" });

        scene.missionWin = create("MissionWin").AddComponent<MissionWin>();
        // Hidden from the start: its scripts and its StartButton child get no messages, and
        // UIBaseButton.canPress refuses presses, until the window is shown.
        scene.missionWin.gameObject.SetActive(false);
        scene.startButton = create("StartButton", scene.missionWin.transform).AddComponent<BtnInitMission>();
        Engine.SetField(scene.startButton, "win", scene.missionWin);
        scene.bestTimeText = create("BestTime", scene.missionWin.transform).AddComponent<Text>();
        scene.timerWin = create("TimerWin");
        scene.timerWin.SetActive(false);
        scene.timerText = create("Time", scene.timerWin.transform).AddComponent<Text>();
        scene.resultWin = create("ResultWin");
        scene.resultWin.SetActive(false);
        scene.resultText = create("Result", scene.resultWin.transform).AddComponent<Text>();
        scene.carControlButtons = create("CarControlButtons");
        scene.soundButton = create("SoundButton").AddComponent<BtnCarSound>();
        scene.exitButton = create("ExitButton").AddComponent<BtnExit>();
        // Each name must match a field declared on GameUIManager or one of its base classes, or
        // SetField throws MissingFieldException.
        Engine.SetField(ui, "missionWin", scene.missionWin);
        Engine.SetField(ui, "bestTimeText", scene.bestTimeText);
        Engine.SetField(ui, "timerWin", scene.timerWin);
        Engine.SetField(ui, "timerText", scene.timerText);
        Engine.SetField(ui, "resultWin", scene.resultWin);
        Engine.SetField(ui, "resultText", scene.resultText);
        Engine.SetField(ui, "carControlButtons", scene.carControlButtons);

        // The mission's pieces sit on the line z = 100: trigger at x 0, start spot at x 10,
        // checkpoints at x 60, 110 and 160 (60 + 50 * i).
        scene.mission = create("PathMission", null, 0, 100).AddComponent<FollowPathMission>();
        scene.trigger = create("Trigger", scene.mission.transform, 0, 100).AddComponent<MissionPointTrigger>();
        scene.startSpot = create("StartSpot", scene.mission.transform, 10, 100).AddComponent<MissionInitialCarPos>();
        // Turned 90 degrees about y, so its forward axis points from +z to +x, along the row of
        // checkpoints.
        scene.startSpot.transform.rotation = Quaternion.Euler(0, 90, 0);
        scene.checkPoints = new CheckPoint[3];
        for (int i = 0; i < 3; i++)
            scene.checkPoints[i] = create("CheckPoint" + (i + 1), scene.mission.transform, 60 + 50 * i, 100).AddComponent<CheckPoint>();
        scene.otherMission = create("OtherMission", null, -200, 0).AddComponent<MissionPoint>();

        scene.bills = create("Bills").AddComponent<BillsSpawner>();
        create("Bill1", scene.bills.transform, 5, 5);
        create("Bill2", scene.bills.transform, 10, 5);
        Engine.SetField(missions, "billsSpawner", scene.bills);
        Engine.SetField(create("SpeedTuning").AddComponent<CarSpeedTuning>(), "speedFactor", 20f);

        // Tagged MainCamera, which Camera.main looks for; with no rotation it faces +z, so the
        // buildings below are 40 and 410 units ahead.
        scene.mainCamera = create("MainCamera", null, 0, -10, "MainCamera").AddComponent<Camera>();
        scene.mainCamera.gameObject.AddComponent<CustomOcclusionCulling>();
        scene.nearMesh = create("NearBuilding", null, 0, 30, "Environment").AddComponent<MeshRenderer>();
        scene.farMesh = create("FarBuilding", null, 0, 400, "Environment").AddComponent<MeshRenderer>();

        create("InteractiveObjects").AddComponent<InteractiveObjectsManager>();
        GameObject crate = create("Crate", null, 0, 20);
        crate.AddComponent<Rigidbody>();
        crate.AddComponent<MeshRenderer>();
        scene.crate = crate.AddComponent<RepositionableObject>();
        Engine.SetField(scene.crate, "tags", new List<string> { "Player" });
        return scene;
    }

    private static GameObject create(string name, Transform parent = null, float x = 0, float z = 0, string tag = "Untagged"){
        GameObject obj = new GameObject(name);
        obj.tag = tag;
        obj.transform.parent = parent;
        obj.transform.position = new Vector3(x, 0, z);
        return obj;
    }

    /// <summary>
    /// A count of zero or less runs no frame; each frame adds 0.1 s to Time.time.
    /// </summary>
    public void frames(int count){
        for (int i = 0; i < count; i++)
            Engine.RunFrame(FrameTime);
    }

    public void drive(float x, float z){
        player.transform.position = new Vector3(x, 0, z);
    }

    /// <summary>
    /// The physics' report of the car entering or leaving a trigger; hidden triggers report nothing.
    /// </summary>
    public void enter(Component triggerObject, bool entering = true){
        // Sent to every script on the trigger's own object, not its children, with the car's child
        // collider as the argument.
        if (triggerObject.gameObject.activeInHierarchy)
            triggerObject.gameObject.SendMessage(entering ? "OnTriggerEnter" : "OnTriggerExit", carCollider);
    }

    public void hit(Component target, GameObject by){
        // Unlike enter, there is no active check: a hidden target's scripts still get the
        // collision, whose gameObject is by.
        target.gameObject.SendMessage("OnCollisionEnter", new Collision(by));
    }
}
