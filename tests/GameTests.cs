/*
 * Plays the game scene built by GameScene through its scripts, with a new scene and cleared
 * PlayerPrefs for each test, and checks what the player sees and what gets stored. Tests change
 * serialized fields with Engine.SetField, usually before the first frame, and then advance time
 * with scene.frames. The helpers chain together: offerAndStart opens the mission and presses
 * start, startRun also waits out the start delay and accelerates, and completeRun then drives
 * through every checkpoint while logOf records console output. The expected run times count 100 ms
 * for each frame after the frame in which the car accelerates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the game scene as the start builds it, from a fresh scene and empty PlayerPrefs.
/// </summary>
public class GameTests {
    /// <summary>
    /// PlayerPrefs key of the mission's best time, kept as milliseconds in a string (65000 shows as
    /// 01:05.000); only while it is listed in GameSettings' currentScores does the mission show,
    /// store or report a best time.
    /// </summary>
    private const string ScoreId = "best_time_path_mission";
    private GameScene scene;

    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts here; prefs are cleared
    /// before the build so that the new scene does not start from values a previous test saved.
    /// </summary>
    public GameTests(){
        PlayerPrefs.DeleteAll();
        newScene();
    }

    /// <summary>
    /// LoadScene ends and clears the current objects before build adds new ones, so calling this in
    /// the middle of a test gives a second setup with no leftovers.
    /// </summary>
    private void newScene(){
        SceneManager.LoadScene("Game");
        scene = GameScene.build();
    }

    /// <summary>
    /// Puts the car at x 0, z 100 and sends it into the mission trigger, which opens the mission
    /// window whose start button is then pressed.
    /// </summary>
    private void offerAndStart(){
        scene.drive(0, 100);
        scene.enter(scene.trigger);
        scene.startButton.press();
    }

    /// <summary>
    /// Acceleration is released first because pressing it is what starts the timed run; the 4
    /// frames let the mission window close and the control buttons return before one frame of
    /// acceleration starts the clock.
    /// </summary>
    private void startRun(){
        scene.carController.accelKey = false;
        offerAndStart();
        scene.frames(4);
        scene.carController.accelKey = true;
        scene.frames(1);
    }

    /// <summary>
    /// framesBeforePath sets the recorded time: completeRun(5) finishes at 500 ms. Each checkpoint
    /// is entered in order from where it stands, and the console output of that drive is returned.
    /// </summary>
    private string completeRun(int framesBeforePath){
        startRun();
        scene.frames(framesBeforePath);
        return logOf(() => {
            foreach (CheckPoint point in scene.checkPoints) {
                scene.drive(point.transform.position.x, point.transform.position.z);
                scene.enter(point);
            }
        });
    }

    /// <summary>
    /// Console.Out is put back in finally, so a throwing play cannot leave later output going into
    /// this StringWriter.
    /// </summary>
    private static string logOf(Action play){
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try {
            play();
        } finally {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    [Fact]
    public void loaderSeedsMissingDefaultsThenLoadsTheGameScene(){
        // ABS is set to 0 beforehand and is still 0 at the end, which shows that the loader fills
        // in only the keys that are missing.
        PlayerPrefs.SetInt(CDSettings.PP_ABS_ACTIVE, 0);
        string loaded = null;
        Action<string> onLoaded = sceneName => loaded = sceneName;
        SceneManager.sceneLoaded += onLoaded;
        Engine.SetField(new GameObject("Loader").AddComponent<CDLoader>(), "gameSceneName", "Game");
        Engine.RunFrame(GameScene.FrameTime);
        SceneManager.sceneLoaded -= onLoaded;
        Assert.Equal("Game", loaded);
        Assert.Equal("0", PlayerPrefs.GetString(CDSettings.PP_DISTANCE_TRAVELED));
        Assert.Equal((int)ControlType.BUTTON, PlayerPrefs.GetInt(CDSettings.PP_SELECTED_CONTROL, -1));
        Assert.Equal((int)GameSettings.SpeedUnit.KM, PlayerPrefs.GetInt(CDSettings.PP_SELECTED_SPEED_UNIT, -1));
        Assert.Equal(0, PlayerPrefs.GetInt(CDSettings.PP_ABS_ACTIVE));
        Assert.Equal(1, PlayerPrefs.GetInt(CDSettings.PP_ESP_ACTIVE));
        Assert.Equal(1, PlayerPrefs.GetInt(CDSettings.PP_TCS_ACTIVE));
    }

    [Fact]
    public void triggerOffersTheMissionWithItsBestTimeAndForgetsItUnlessInited(){
        // With currentScores empty, the mission has no score key, so the best time label stays
        // unset.
        scene.frames(1);
        Engine.SetField(GameSettings.Instance, "currentScores", new List<string>());
        scene.enter(scene.trigger);
        Assert.Null(scene.bestTimeText.text);
        scene.enter(scene.trigger, false);
        Assert.False(scene.missionWin.gameObject.activeSelf);
        Assert.Null(Singleton<MissionsManager>.Instance.CurMissionPoint);

        // 65000 ms stored under the listed key becomes the label's 01:05.000, next to the built
        // 5-minute limit.
        Engine.SetField(GameSettings.Instance, "currentScores", new List<string> { ScoreId });
        PlayerPrefs.SetString(ScoreId, "65000");
        scene.enter(scene.trigger);
        Assert.Same(scene.mission, Singleton<MissionsManager>.Instance.CurMissionPoint);
        Assert.True(scene.missionWin.gameObject.activeSelf);
        Assert.Equal("Best 01:05.000 / 05:00.000", scene.bestTimeText.text);
        scene.startButton.press();
        // After the start, leaving the trigger keeps the current mission.
        scene.trigger.gameObject.SendMessage("OnTriggerExit", scene.carCollider);
        Assert.Same(scene.mission, Singleton<MissionsManager>.Instance.CurMissionPoint);
    }

    [Fact]
    public void startButtonInitsTheMissionAndClosesItsWindowAfterTheDelay(){
        scene.mission.transform.rotation = Quaternion.Euler(0, 90, 0);
        scene.frames(1);
        offerAndStart();
        Assert.Equal(0f, scene.player.transform.position.x, 4);
        Assert.Equal(90f, scene.player.transform.position.z, 4);
        Assert.Equal(-1f, scene.player.transform.forward.z, 4);
        Assert.True(scene.carBody.isKinematic);
        Assert.True(scene.timerWin.activeSelf);
        Assert.False(scene.otherMission.gameObject.activeSelf);
        Assert.False(scene.trigger.gameObject.activeSelf);
        // [1..] drops the first element, and the test expects nothing after it, so no bills remain
        // during the run; after a failure, three elements come back.
        Assert.Empty(scene.bills.GetComponentsInChildren<Transform>()[1..]);
        Assert.False(scene.carControlButtons.activeSelf);
        // Starting the mission makes one ad request.
        Assert.Equal(1, Singleton<AdsHandler>.Instance.Requests);
        scene.frames(4);
        Assert.False(scene.missionWin.gameObject.activeSelf);
        Assert.True(scene.carControlButtons.activeSelf);
    }

    [Fact]
    public void startSpotMatchesThePlayerOrderAndTheCarStaysWhenNoneFits(){
        // The player's order is set to 2, so it matches this second spot, which places the car at
        // x 20.
        MissionInitialCarPos second = new GameObject("StartSpot2").AddComponent<MissionInitialCarPos>();
        second.transform.parent = scene.mission.transform;
        second.transform.position = new Vector3(20, 0, 100);
        Engine.SetField(second, "playerOrder", 2);
        Engine.SetField(scene.startSpot, "playerOrder", 1);
        Engine.SetField(scene.player.GetComponent<SelectedPlayerOrder>(), "order", 2);
        scene.frames(1);
        offerAndStart();
        Assert.Equal(20f, scene.player.transform.position.x);

        // In a fresh scene the only spot has order 1, which does not match the player's order as
        // built, so the car stays at x 0 and is not made kinematic.
        newScene();
        Engine.SetField(scene.startSpot, "playerOrder", 1);
        scene.frames(1);
        offerAndStart();
        Assert.Equal(0f, scene.player.transform.position.x);
        Assert.False(scene.carBody.isKinematic);
    }

    [Fact]
    public void buttonsCannotBePressedWithoutWhatTheyActOn(){
        Engine.SetField(scene.startButton, "win", null);
        scene.soundButton.gameObject.SetActive(false);
        scene.frames(1);
        // The player is untagged, and the start button has no window, after the first frame;
        // neither press may then act.
        scene.player.tag = "Untagged";
        scene.soundButton.gameObject.SetActive(true);
        scene.frames(1);
        scene.enter(scene.trigger);
        scene.startButton.press();
        scene.soundButton.press();
        Assert.False(scene.timerWin.activeSelf);
        Assert.False(scene.engineSound.isPlaying);
    }

    [Fact]
    public void timedRunStartsOnAccelerateAndFailsAtItsLimit(){
        // A limit of 0 min 1 s: 5 frames into the run show 00:00.500, and after 6 more the run has
        // reached 1.1 s, past the limit, so it fails.
        Engine.SetField(scene.mission, "maxTimeToCompleteInMin", 0);
        Engine.SetField(scene.mission, "maxTimeToCompleteInSec", 1);
        scene.frames(1);
        offerAndStart();
        scene.frames(4);
        // Four frames pass without acceleration, and the run has still not started.
        Assert.False(scene.mission.Started);
        scene.carController.accelKey = true;
        scene.frames(1);
        Assert.False(scene.carBody.isKinematic);
        scene.frames(5);
        Assert.Equal("00:00.500 / 00:01.000", scene.timerText.text);
        scene.frames(6);
        Assert.StartsWith("MISSION_FAILED_TIMEOUT", scene.resultText.text);
        Assert.False(scene.timerWin.activeSelf);
        Assert.True(scene.otherMission.gameObject.activeSelf);
        Assert.Equal(3, scene.bills.GetComponentsInChildren<Transform>().Length);
        // After a failure the trigger offers the same mission again.
        scene.enter(scene.trigger);
        Assert.Same(scene.mission, Singleton<MissionsManager>.Instance.CurMissionPoint);
    }

    [Fact]
    public void zeroLimitNeverTimesOut(){
        // Only the minutes are set to 0, so the built limit for the seconds still applies; 50
        // frames later the run is still going with no result.
        Engine.SetField(scene.mission, "maxTimeToCompleteInMin", 0);
        scene.frames(1);
        startRun();
        scene.frames(50);
        Assert.True(scene.mission.Started);
        Assert.False(scene.resultWin.activeSelf);
    }

    [Fact]
    public void pathShowsOneCheckPointAtATimeAndCompletesWithANewBest(){
        scene.frames(1);
        startRun();
        scene.frames(2);
        // Before the i-th checkpoint is entered, it is the only one shown; entering it makes the
        // next one appear.
        for (int i = 0; i < scene.checkPoints.Length; i++) {
            Assert.Equal(i, Array.FindIndex(scene.checkPoints, point => point.gameObject.activeSelf));
            Assert.Single(scene.checkPoints, point => point.gameObject.activeSelf);
            scene.drive(scene.checkPoints[i].transform.position.x, 100);
            scene.enter(scene.checkPoints[i]);
        }
        // Two frames after the start give 200 ms; with no stored best, any finish is a new best.
        Assert.Equal("MISSION_COMPLETED 00:00.200 / 05:00.000 NEW BEST", scene.resultText.text);
        Assert.Equal("200", PlayerPrefs.GetString(ScoreId));
        Assert.DoesNotContain(scene.checkPoints, point => point.gameObject.activeSelf);
    }

    [Fact]
    public void bestTimeIsTheLowestAndAnIndexWithoutScoreIdReportsNothing(){
        scene.frames(1);
        Assert.Contains("score 500 reported", completeRun(5));
        Assert.EndsWith("NEW BEST", scene.resultText.text);
        completeRun(8);
        Assert.DoesNotContain("NEW BEST", scene.resultText.text);
        Assert.Equal("500", PlayerPrefs.GetString(ScoreId));
        completeRun(3);
        Assert.EndsWith("NEW BEST", scene.resultText.text);
        Assert.Equal("300", PlayerPrefs.GetString(ScoreId));

        Engine.SetField(GameSettings.Instance, "currentScores", new List<string>());
        Assert.DoesNotContain("reported", completeRun(1));
        Assert.Equal(0, Singleton<ScoresHandler>.Instance.getBestScoreByIndex(0));
    }

    [Fact]
    public void pathFailsAtMaxDistanceFromTheShownCheckPoint(){
        scene.frames(1);
        scene.enter(scene.trigger);
        // Before a run starts, the mission never counts as failed, whatever the car's distance.
        Assert.False(scene.mission.checkMissionFailed());
        startRun();
        // z 599 is still inside the allowed distance from the shown checkpoint and z 600 is not,
        // so the limit lies between them.
        scene.drive(60, 599);
        scene.frames(1);
        Assert.False(scene.resultWin.activeSelf);
        scene.drive(60, 600);
        scene.frames(1);
        Assert.StartsWith("MISSION_FAILED_PLAYER_SO_FAR", scene.resultText.text);
    }

    [Fact]
    public void soundButtonFollowsTheSoundSetting(){
        scene.frames(1);
        // With the sound pref unset the engine plays; setting it to 0 makes the next press stop
        // it.
        scene.soundButton.press();
        Assert.True(scene.engineSound.isPlaying);
        PlayerPrefs.SetInt(GameSettings.PP_SOUND_ACTIVE, 0);
        scene.soundButton.press();
        Assert.False(scene.engineSound.isPlaying);
    }

    [Fact]
    public void exitButtonQuits(){
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        scene.frames(1);
        scene.exitButton.press();
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void speedTuningPushesAlongTheCarsForward(){
        scene.frames(1);
        // Turned 90°, the car's forward is +x, so the push raises velocity x from 1 to 3 in one
        // frame and leaves z at 0.
        scene.player.transform.rotation = Quaternion.Euler(0, 90, 0);
        scene.carBody.velocity = new Vector3(1, 0, 0);
        scene.carController.accelKey = true;
        scene.frames(1);
        Assert.Equal(3f, scene.carBody.velocity.x, 4);
        Assert.Equal(0f, scene.carBody.velocity.z, 4);
    }

    [Fact]
    public void speedTuningGivesNoPushReversingStandingOrNotAccelerating(){
        scene.frames(1);
        // One frame in reverse and one without acceleration both leave the speed at 1; a car at
        // rest stays at 0 even while accelerating.
        scene.carBody.velocity = Vector3.forward;
        scene.carController.accelKey = true;
        scene.carController.reverse = true;
        scene.frames(1);
        scene.carController.reverse = false;
        scene.carController.accelKey = false;
        scene.frames(1);
        Assert.Equal(1f, scene.carBody.velocity.magnitude);
        scene.carController.accelKey = true;
        scene.carBody.velocity = Vector3.zero;
        scene.frames(1);
        Assert.Equal(0f, scene.carBody.velocity.magnitude);
    }

    [Fact]
    public void cullingShowsNearMeshesAndFartherOnesOnlyOnScreen(){
        // The near mesh is shown regardless of the camera, and the far mesh only once it is both
        // close enough (moved to z 200) and in front of the camera.
        scene.frames(1);
        Assert.True(scene.nearMesh.enabled);
        Assert.False(scene.farMesh.enabled);
        scene.farMesh.transform.position = new Vector3(0, 0, 200);
        scene.frames(1);
        Assert.True(scene.farMesh.enabled);
        scene.mainCamera.transform.rotation = Quaternion.Euler(0, 180, 0);
        scene.frames(1);
        Assert.False(scene.farMesh.enabled);
        Assert.True(scene.nearMesh.enabled);
    }

    [Fact]
    public void knockedObjectGoesBackOnceOffScreenAndFar(){
        scene.frames(1);
        // The crate counts as knocked only when the player hits it; as long as the camera still
        // sees it, it is not moved back, even with the car 300 back.
        scene.hit(scene.crate, scene.player);
        scene.crate.transform.position = new Vector3(4, 0, 28);
        scene.drive(0, -300);
        scene.frames(1);
        Assert.Equal(0, scene.crate.RespositionedTimes);
        scene.mainCamera.transform.rotation = Quaternion.Euler(0, 180, 0);
        scene.frames(1);
        // Once the camera looks away, the crate returns to its start place at z 20, x 0, and the
        // counter goes up to 1.
        Assert.Equal(20f, scene.crate.transform.position.z);
        Assert.Equal(0f, scene.crate.transform.position.x);
        Assert.Equal(1, scene.crate.RespositionedTimes);
    }

    [Fact]
    public void outOfRangeObjectsAreDeactivatedUntouchedAndOnlyHiddenKnocked(){
        scene.frames(1);
        // An untouched crate is switched off when the car is far away and on again when the car
        // comes near.
        scene.drive(0, -400);
        scene.frames(1);
        Assert.False(scene.crate.gameObject.activeSelf);
        scene.drive(0, 15);
        scene.frames(1);
        Assert.True(scene.crate.gameObject.activeSelf);
        // A hit by anything other than the player does not count as a knock.
        scene.hit(scene.crate, new GameObject("Rock"));
        Assert.False(scene.crate.Collisioned);
        scene.hit(scene.crate, scene.player);
        scene.drive(0, -400);
        scene.frames(1);
        // A knocked crate that goes out of range keeps its object active and only has its renderer
        // turned off.
        Assert.True(scene.crate.gameObject.activeSelf);
        Assert.False(scene.crate.GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void gameplayAdEachIntervalRestartedByAMission(){
        // With a 1 s interval, the first 11 frames make one request. The mission start adds a
        // second request and restarts the count, so 8 frames later there is still no new one, and
        // 3 more frames make the third.
        Engine.SetField(scene.gameManager, "timeBetweenGameplayAds", 1f);
        scene.frames(11);
        Assert.Equal(1, Singleton<AdsHandler>.Instance.Requests);
        scene.frames(5);
        offerAndStart();
        Assert.Equal(2, Singleton<AdsHandler>.Instance.Requests);
        scene.frames(8);
        Assert.Equal(2, Singleton<AdsHandler>.Instance.Requests);
        scene.frames(3);
        Assert.Equal(3, Singleton<AdsHandler>.Instance.Requests);
    }
}
