/*
 * Updates the game scene's windows through the fields the scene assigns: the mission window, the
 * best time, a running timer, the result and the car control buttons. openTimerWin stores maxTime,
 * which showTime prints, so it has to run first. All times are millisecond counts.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game scene's windows: the mission window, the timer, the result and the car control buttons.
/// Times read mm:ss.fff.
/// </summary>
public class GameUIManager : UIManager {
    [SerializeField]
    private MissionWin missionWin;
    [SerializeField]
    private Text bestTimeText;
    [SerializeField]
    private GameObject timerWin;
    [SerializeField]
    private Text timerText;
    [SerializeField]
    private GameObject resultWin;
    [SerializeField]
    private Text resultText;
    [SerializeField]
    private GameObject carControlButtons;

    private long maxTime;

    public void showMissionWindow(MissionType type, bool show){
        missionWin.gameObject.SetActive(show);
    }

    public void showBestTime(int scoreIndex, long bestTime, long maxTime){
        bestTimeText.text = "Best " + formatTime(bestTime) + " / " + formatTime(maxTime);
    }

    public void openTimerWin(long time, long maxTime){
        this.maxTime = maxTime;
        timerWin.SetActive(true);
        showTime(time);
    }

    public void showTime(long time){
        timerText.text = formatTime(time) + " / " + formatTime(maxTime);
    }

    public void showMissionResultWindow(int scoreIndex, bool isNewScore, MissionResultType result, long time, long maxTime){
        timerWin.SetActive(false);
        resultWin.SetActive(true);
        resultText.text = result + " " + formatTime(time) + " / " + formatTime(maxTime) + (isNewScore ? " NEW BEST" : "");
    }

    public void blockCarControlButtons(float delay){
        carControlButtons.SetActive(false);
        // The buttons come back from a coroutine on this script once delay seconds of game time
        // pass.
        StartCoroutine(showCarControlButtons(delay));
    }

    private IEnumerator showCarControlButtons(float delay){
        yield return new WaitForSeconds(delay);
        carControlButtons.SetActive(true);
    }

    private string formatTime(long milliseconds){
        // mm is only the minutes part: 65,432 ms shows 01:05.432, while 3,600,000 ms (one hour)
        // shows 00:00.000.
        return TimeSpan.FromMilliseconds(milliseconds).ToString(@"mm\:ss\.fff");
    }
}
