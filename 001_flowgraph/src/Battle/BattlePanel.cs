using System;
using UnityEngine;

public class BattlePanel : MonoBehaviour
{
	public void setAutofightValue(bool value) { }
	public void setControlState(BattlePanel.BattlePanelControls control, bool enable, bool visible) { }
	public void showVictory(System.Action onFinished) { }
	public enum BattlePanelControls { SKILLS, SKILLS_KEY }
}
