/*
 * A singleton made on first use that keeps a cover alpha moving towards a target. Show and Hide
 * set the target; Fade moves alpha at 1/fadeTime per second, and other transitions set it at once.
 * Update steps it each frame, and once ShowUpdateRequired runs, Hide is ignored for good.
 */
using UnityEngine;

// The full-screen loading cover; made on first use and kept across level loads.
public class LoadingScreen : MonoBehaviour
{
	static LoadingScreen instance;

	public float fadeTime = 0.25f;
	public Mode mode;
	public bool updateRequired;
	public float alpha;

	float target;
	float speed;

	public static LoadingScreen Instance
	{
		get
		{
			if (!instance)
			{
				GameObject go = new GameObject("LoadingScreen");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<LoadingScreen>();
			}
			return instance;
		}
	}

	public void Show(LoadingScreen.Mode mode, LoadingScreen.TransitionMode transition)
	{
		this.mode = mode;
		fadeTo(mode == Mode.None ? 0 : 1, transition);
	}

	public void Hide(LoadingScreen.Mode mode, LoadingScreen.TransitionMode transition)
	{
		if (updateRequired)
			return;
		this.mode = Mode.None;
		fadeTo(0, transition);
	}

	// The cover stays, telling the player to update the game.
	public void ShowUpdateRequired()
	{
		updateRequired = true;
		Show(Mode.FullScreen, TransitionMode.Instant);
	}

	void fadeTo(float to, TransitionMode transition)
	{
		target = to;
		// The default fadeTime of 0.25 gives a speed of 4, so a full 0-to-1 fade takes 0.25 s; a
		// speed of 0 keeps Update from moving an alpha that was set directly.
		speed = transition == TransitionMode.Fade ? 1f / fadeTime : 0;
		if (transition != TransitionMode.Fade)
		{
			alpha = to;
		}
	}

	void Update()
	{
		alpha += Mathf.Clamp(target - alpha, -speed * Time.deltaTime, speed * Time.deltaTime);
	}

	public enum Mode { None, FullScreen }
	public enum TransitionMode { None, Instant, Fade }
}
