/*
 * Each popup adds itself to a static list in Awake and leaves it in OnDestroy, so GetPopUpByID
 * returns the first live popup with that id, or null. Show and Hide stop any running animation and
 * start animate, which drives apply over animationTime seconds. apply scales from the scale saved
 * in Awake, or sets a CanvasGroup's alpha.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ALTEVEL;

// A popup found by its id: Show activates it and animates it in, Hide animates it out, deactivates it and calls OnDidHide.
public class AEPopup : MonoBehaviour
{
	public enum AnimationMode { Scale, Fade }

	static List<AEPopup> popups = new List<AEPopup>();

	public string id;
	public float animationTime = 0.25f;

	public event voidEmpty OnDidHide;
	public event voidEmpty OnWillShow;

	bool visible = true;
	AnimationMode mode;
	Vector3 scale = Vector3.one;

	public bool Visible
	{
		get { return visible; }
	}

	void Awake()
	{
		popups.Add(this);
		scale = transform.localScale;
	}

	void OnDestroy()
	{
		popups.Remove(this);
	}

	public static AEPopup GetPopUpByID(string id)
	{
		foreach (AEPopup p in popups)
		{
			if (p.id == id)
				return p;
		}
		return null;
	}

	public void Show(AEPopup.AnimationMode mode = AnimationMode.Scale)
	{
		this.mode = mode;
		visible = true;
		if (OnWillShow != null)
			OnWillShow();
		gameObject.SetActive(true);
		StopAllCoroutines();
		StartCoroutine(animate(true));
	}

	public void Hide()
	{
		visible = false;
		StopAllCoroutines();
		// A coroutine cannot run on an inactive object, so a popup that is already inactive goes
		// straight to hidden.
		if (gameObject.activeInHierarchy)
			StartCoroutine(animate(false));
		else
			hidden();
	}

	IEnumerator animate(bool show)
	{
		for (float t = 0f; t < animationTime; t += Time.deltaTime)
		{
			// Example: with animationTime 0.25 and t 0.1, showing applies 0.4 and hiding applies
			// 0.6.
			apply(show ? t / animationTime : 1f - t / animationTime);
			yield return null;
		}
		apply(show ? 1f : 0f);
		if (!show)
			hidden();
	}

	void apply(float k)
	{
		CanvasGroup group = GetComponent<CanvasGroup>();
		if (group != null)
			group.alpha = (mode == AnimationMode.Fade) ? k : 1f;
		transform.localScale = (mode == AnimationMode.Scale) ? scale * k : scale;
	}

	void hidden()
	{
		gameObject.SetActive(false);
		if (OnDidHide != null)
			OnDidHide();
	}
}
