/*
 * Shows one result or pause screen at a time and routes its buttons to the callbacks given when it
 * was shown. show stores the screen and its callbacks; the close and restart buttons call hide,
 * which deactivates the screen and clears the callbacks before it calls the chosen one.
 */
using UnityEngine;

// The battle's UI: autofight, the skill controls (by id in the UIControlCollection beside it) and the result screens.
public class BattlePanel : MonoBehaviour
{
	public enum BattlePanelControls { SKILLS, SKILLS_KEY }

	public GameObject victoryScreen;
	public GameObject wonScreen;
	public GameObject lostScreen;
	public GameObject pauseScreen;
	public tk2dUIItem bt_close;
	public tk2dUIItem bt_restart;
	public float victoryTime = 2f;
	public bool autofight;

	GameObject shown;
	System.Action onClose;
	System.Action onRestart;

	void Start()
	{
		bt_close.OnClick += close;
		bt_restart.OnClick += restart;
	}

	public void setAutofightValue(bool value)
	{
		autofight = value;
	}

	public void setControlState(BattlePanel.BattlePanelControls control, bool enable, bool visible)
	{
		// The enum member's name, SKILLS or SKILLS_KEY, is the id the collection looks up.
		GetComponent<UIControlCollection>().setControlState(control.ToString(), enable, visible);
	}

	public void showVictory(System.Action onFinished)
	{
		show(victoryScreen, onFinished, null);
		// Closes the victory screen by itself after victoryTime seconds, unless a click on close
		// comes first.
		Invoke("close", victoryTime);
	}

	public void showBattleWon(System.Action onClose)
	{
		show(wonScreen, onClose, null);
	}

	public void showBattleLost(System.Action onOk, System.Action onRestart)
	{
		show(lostScreen, onOk, onRestart);
	}

	public void showPause(System.Action onClose)
	{
		show(pauseScreen, onClose, null);
	}

	// The screen's close / ok button.
	void close()
	{
		// Without this, a pending timer could later hide a different screen that was shown in the
		// meantime.
		CancelInvoke("close");
		hide(onClose);
	}

	// The lost screen's restart button.
	void restart()
	{
		hide(onRestart);
	}

	/// <summary>
	/// The callbacks of any screen shown earlier are replaced here.
	/// </summary>
	void show(GameObject screen, System.Action onClose, System.Action onRestart)
	{
		shown = screen;
		shown.SetActive(true);
		this.onClose = onClose;
		this.onRestart = onRestart;
	}

	void hide(System.Action then)
	{
		shown.SetActive(false);
		// Cleared before then runs, so that then can show another screen and keep the callbacks it
		// sets.
		onClose = onRestart = null;
		if (then != null)
			then();
	}
}
