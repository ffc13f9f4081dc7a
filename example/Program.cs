/*
 * Plays one scripted session against the built scene and prints what the player would see after
 * each numbered step. Main registers handlers for scene loading and quitting, creates the loader
 * and runs one frame, after which scene must be set; every later step relies on the state the
 * earlier steps left. playMission, run twice, drives into the mission trigger and presses start;
 * the first run reaches every checkpoint, the second drives away.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: loads the loader scene, builds the game scene when it is loaded, and plays one session,
/// printing after each step what the player would see.
/// </summary>
public class Program {
    private static GameScene scene;
    private static bool quit;

    public static void Main(){
        SceneManager.sceneLoaded += sceneName => {
            // Only the scene named Game is built; the loader's gameSceneName below must match, or
            // scene stays null and scene.frames throws NullReferenceException.
            if (sceneName == "Game")
                scene = GameScene.build();
        };
        Application.quitting += () => quit = true;
        Engine.SetField(new GameObject("Loader").AddComponent<CDLoader>(), "gameSceneName", "Game");
        Engine.RunFrame(GameScene.FrameTime);
        Console.WriteLine("Loader: distance " + PlayerPrefs.GetString(CDSettings.PP_DISTANCE_TRAVELED) + ", control " + (ControlType)PlayerPrefs.GetInt(CDSettings.PP_SELECTED_CONTROL)
            + ", speed unit " + (GameSettings.SpeedUnit)PlayerPrefs.GetInt(CDSettings.PP_SELECTED_SPEED_UNIT) + ", ABS " + PlayerPrefs.GetInt(CDSettings.PP_ABS_ACTIVE)
            + " ESP " + PlayerPrefs.GetInt(CDSettings.PP_ESP_ACTIVE) + " TCS " + PlayerPrefs.GetInt(CDSettings.PP_TCS_ACTIVE) + "; game scene loaded: " + (scene != null));
        // The new scene's first frame: its active scripts get Awake and then Start, while scripts
        // in hidden windows wait until shown.
        scene.frames(1);

        playMission();
        scene.carController.accelKey = true;
        // Ten units per second along the car's forward axis; the ten frames below are one second.
        scene.carBody.velocity = scene.player.transform.forward * 10;
        scene.frames(10);
        Console.WriteLine("3. Accelerating: started " + scene.mission.Started + ", frozen " + scene.carBody.isKinematic
            + ", timer " + scene.timerText.text + ", car velocity " + scene.carBody.velocity);
        // Lists the active checkpoints before each one is reached, then teleports onto it, reports
        // the trigger and lets one frame pass.
        foreach (CheckPoint point in scene.checkPoints) {
            Console.WriteLine("   checkpoints shown: " + string.Join(", ", scene.checkPoints.Where(shown => shown.gameObject.activeSelf).Select(shown => shown.name)));
            scene.drive(point.transform.position.x, point.transform.position.z);
            scene.enter(point);
            scene.frames(1);
        }
        Console.WriteLine("4. Path done: " + scene.resultText.text + "; other mission shown " + scene.otherMission.gameObject.activeSelf
            + ", trigger " + scene.trigger.gameObject.activeSelf + ", bills " + billsShown());

        Console.WriteLine("Once more, to fail it:");
        playMission();
        scene.frames(1);
        // 700 units along z from the mission's line at z = 100.
        scene.drive(10, 800);
        scene.frames(1);
        Console.WriteLine("5. Far from the checkpoint: " + scene.resultText.text);

        scene.drive(0, 15);
        scene.frames(1);
        // The car stands 5 units short of the crate at z = 20 when it hits it; the crate is then
        // moved and the car driven 300 units back.
        scene.hit(scene.crate, scene.player);
        scene.crate.transform.position = new Vector3(4, 0, 28);
        scene.drive(0, -300);
        // For one frame the camera faces -z, away from the crate and the buildings, then turns
        // back.
        scene.mainCamera.transform.rotation = Quaternion.Euler(0, 180, 0);
        scene.frames(1);
        Console.WriteLine("6. Crate knocked, then left behind: at " + scene.crate.transform.position + ", repositioned " + scene.crate.RespositionedTimes + " time(s)");
        scene.mainCamera.transform.rotation = Quaternion.Euler(0, 0, 0);
        scene.frames(1);

        Console.WriteLine("7. Camera shows: near building " + scene.nearMesh.enabled + ", far building " + scene.farMesh.enabled);
        PlayerPrefs.SetInt(GameSettings.PP_SOUND_ACTIVE, 1);
        scene.soundButton.press();
        Console.Write("8. Sound on: engine playing " + scene.engineSound.isPlaying);
        PlayerPrefs.SetInt(GameSettings.PP_SOUND_ACTIVE, 0);
        scene.soundButton.press();
        Console.WriteLine("; sound off: engine playing " + scene.engineSound.isPlaying);
        scene.exitButton.press();
        Console.WriteLine("9. Exit pressed: quitting " + quit);
    }

    /// <summary>
    /// Drives into the mission's trigger, then starts the mission from its window.
    /// </summary>
    private static void playMission(){
        scene.drive(0, 100);
        scene.enter(scene.trigger);
        Console.WriteLine("1. Into the trigger: mission window " + scene.missionWin.gameObject.activeSelf + ", " + scene.bestTimeText.text);
        scene.startButton.press();
        Console.WriteLine("2. Start pressed: car at " + scene.player.transform.position + ", frozen " + scene.carBody.isKinematic + ", timer window "
            + scene.timerWin.activeSelf + ", other mission " + scene.otherMission.gameObject.activeSelf + ", bills " + billsShown()
            + ", car controls " + scene.carControlButtons.activeSelf);
        // Four frames advance game time by 0.4 s before the windows are checked again.
        scene.frames(4);
        Console.WriteLine("   after the delay: mission window " + scene.missionWin.gameObject.activeSelf + ", car controls " + scene.carControlButtons.activeSelf);
    }

    private static int billsShown(){
        // Counts the Transforms of the spawner and its active children, minus the spawner's own:
        // both bills shown gives 3 - 1 = 2.
        return scene.bills.GetComponentsInChildren<Transform>().Length - 1;
    }
}
