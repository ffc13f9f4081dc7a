/*
 * A button that starts the mission offered by a MissionWin. It blocks the car control buttons for
 * delayToShowCarControls seconds, initializes the mission, and then closes the window after a
 * separate delay.
 */
using UnityEngine;
using System.Collections;

public class BtnInitMission : UIBaseButton {
    [SerializeField]
    private MissionWin win;
    [SerializeField]
    private float delayToShowCarControls = 0.3f;
    [SerializeField]
	private float delayToStart = 0.3f;

	public BtnInitMission () {}

    public override void Awake(){
        base.Awake();
    }

    public override void Start(){
        base.Start();
    }

    protected override bool canPress(){
        return base.canPress() && win != null;
    }

	protected override void doPress ()
	{
		base.doPress ();
        ((GameUIManager)Singleton<UIController>.Instance.Manager).blockCarControlButtons(delayToShowCarControls);
        win.initMission();
        StartCoroutine(enableCarControls());
	}

	/// <summary>
	/// Runs as a coroutine, so the window closes delayToStart seconds after the press.
	/// </summary>
	private IEnumerator enableCarControls(){
        yield return new WaitForSeconds(delayToStart);
        Singleton<UIController>.Instance.Manager.close(win);
    }
}
