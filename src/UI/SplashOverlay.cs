/*
 * Splash(time) runs one coroutine that raises the sprite's alpha from 0 to 1 over half the time,
 * fires OnSplashFull at full cover, then lowers it back to 0 over the other half. A new Splash
 * stops the running one and starts again from alpha 0.
 */
using System.Collections;
using UnityEngine;
using ALTEVEL;

// A full-screen overlay that fades in, reports OnSplashFull while it covers the screen, and fades out.
public class SplashOverlay : MonoBehaviour
{
	public static SplashOverlay self;

	public SpriteRenderer overlay;

	public event voidEmpty OnSplashFull;

	void Awake()
	{
		self = this;
		SetAlpha(0f);
	}

	void OnDestroy()
	{
		self = null;
	}

	public void Splash(float time)
	{
		StopAllCoroutines();
		StartCoroutine(coSplash(time * 0.5f));
	}

	IEnumerator coSplash(float half)
	{
		for (float t = 0f; t < half; t += Time.deltaTime)
		{
			SetAlpha(t / half);
			yield return null;
		}
		SetAlpha(1f);
		if (OnSplashFull != null)
		{
			OnSplashFull();
		}
		for (float t = 0f; t < half; t += Time.deltaTime)
		{
			SetAlpha(1f - t / half);
			yield return null;
		}
		SetAlpha(0f);
	}

	private void SetAlpha(float alpha)
	{
		Color c = overlay.color;
		c.a = alpha;
		overlay.color = c;
	}
}
