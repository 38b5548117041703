/*
 * ShowUnit loads the unit's thumbnail sprite by skin name and shows the panel, fading it in when
 * asked. In Auto mode it schedules Hide after showTime seconds through Invoke.
 */
using UnityEngine;
using ALTEVEL;

// Shows a unit the player has just received; hides after a while, or on the dismiss button, then calls delOnComplete.
public class ReceiveCharAnim : MonoBehaviour
{
	public enum HideMode
	{
		Auto,
		Dismiss
	}

	public GameObject panel;
	public SpriteRenderer unitIcon;
	public tk2dUIItem bt_dismiss;
	public float showTime = 2f;
	public float fadeTime = 0.3f;

	public voidEmpty delOnComplete;

	private HideMode hideMode;

	void Awake()
	{
		panel.SetActive(false);
		// The button is always wired, but a click hides only in Dismiss mode; in Auto mode clicks
		// are ignored.
		bt_dismiss.OnClick += delegate
		{
			if (hideMode == HideMode.Dismiss)
			{
				Hide();
			}
		};
	}

	public void ShowUnit(string skin)
	{
		ShowUnit(skin, false, HideMode.Auto);
	}

	public void ShowUnit(string skin, bool animated, HideMode hideMode)
	{
		// Drops a pending auto hide from an earlier call, so a new unit gets its full showTime.
		CancelInvoke("Hide");
		this.hideMode = hideMode;
		unitIcon.sprite = ResourcesLoader.Load<Sprite>(skin, ResourcesLoaderType.ThumbCharacters);
		panel.SetActive(true);
		if (animated)
		{
			Utils.Fade(panel.transform, true, fadeTime, 0f, true);
		}
		if (hideMode == HideMode.Auto)
		{
			Invoke("Hide", showTime);
		}
	}

	private void Hide()
	{
		panel.SetActive(false);
		if (delOnComplete != null)
		{
			delOnComplete();
		}
	}
}
