/*
 * Each instance sits in a static list from Awake to OnDestroy, so FindByAction finds the first
 * live button for an action; a click hands that action to SceneMercenaries.self.
 */
using System.Collections.Generic;

public class MercenariesButton : ALTEVEL.Button
{
	public enum Action
	{
		ShowTier1,
		ShowTier2,
		ShowTier3,
		ShowTier4,
		ShowTier5,
		ShowTier6,
		ShowTier7,
		ShowTier8,
		CancelHire,
		DoHire
	}

	public Action action;

	private static List<MercenariesButton> buttons = new List<MercenariesButton>();

	public static MercenariesButton FindByAction(Action action)
	{
		return buttons.Find(obj => obj.action == action);
	}

	protected override void Awake()
	{
		base.Awake();

		buttons.Add(this);
	}

	void OnDestroy()
	{
		buttons.Remove(this);
	}

	protected override void OnClick()
	{
		base.OnClick();

		SceneMercenaries.self.ButtonClick(action);
	}
}
