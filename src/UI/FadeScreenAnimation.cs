/*
 * Fades the CanvasGroup alpha of its own object: startFadeFromTo sets the start alpha at once,
 * Update moves it linearly until timeTotal has passed, and then the collected OnFinished handlers
 * run once with the tag.
 */
using System;
using UnityEngine;

// A screen overlay (found by name) whose CanvasGroup alpha is faded from one value to another.
public class FadeScreenAnimation : MonoBehaviour
{
	public float timeElapsed;
	public float timeTotal;
	public event Action<string> OnFinished;

	float from;
	float to;
	string fadeTag;
	bool fading;

	public static FadeScreenAnimation find(string name)
	{
		GameObject go = GameObject.Find(name);
		return go ? go.GetComponent<FadeScreenAnimation>() : null;
	}

	public void startFadeFromTo(float from, float to, float time, Action<string> onStarted, Action<string> onFinished, string tag)
	{
		this.from = from;
		this.to = to;
		timeTotal = time;
		timeElapsed = 0;
		fadeTag = tag;
		fading = true;
		// Handlers accumulate, so a fade restarted before it ends still calls the earlier caller's
		// handler.
		OnFinished += onFinished;
		setAlpha(from);
		if (onStarted != null)
		{
			onStarted(tag);
		}
	}

	void Update()
	{
		if (!fading)
		{
			return;
		}
		timeElapsed = Mathf.Clamp(timeElapsed + Time.deltaTime, 0, timeTotal);
		setAlpha(timeTotal > 0 ? from + (to - from) * timeElapsed / timeTotal : to);
		if (timeElapsed >= timeTotal)
		{
			fading = false;
			// The handlers are cleared before they run, so a handler may start a new fade without
			// its own new handler being wiped.
			Action<string> finished = OnFinished;
			OnFinished = null;
			if (finished != null)
			{
				finished(fadeTag);
			}
		}
	}

	void setAlpha(float alpha)
	{
		CanvasGroup group = GetComponent<CanvasGroup>();
		if (group)
		{
			group.alpha = alpha;
		}
	}
}
