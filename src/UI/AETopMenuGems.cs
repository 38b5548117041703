using System.Collections;
using UnityEngine;
using TMPro;

// The player's gems in the top menu; an animated update counts up or down to the new value.
public class AETopMenuGems : MonoBehaviour
{
	public static AETopMenuGems self;

	public TextMeshPro lb_gems;
	public float animationTime = 1f;

	public int Gems { get; private set; }

	void Awake()
	{
		self = this;
	}

	void OnDestroy()
	{
		self = null;
	}

	public void UpdateGems(int gems, bool animated)
	{
		int from = Gems;
		// Gems holds the new value at once, even while the label is still counting.
		Gems = gems;
		// Stops an earlier count, so two counts cannot write the label.
		StopAllCoroutines();
		if (animated && gameObject.activeInHierarchy)
		{
			StartCoroutine(coCount(from, gems));
		}
		else
		{
			lb_gems.text = gems.ToString();
		}
	}

	IEnumerator coCount(int from, int to)
	{
		for (float t = 0f; t < animationTime; t += Time.deltaTime)
		{
			// For example, 100 to 40 over 1 s shows 70 at 0.5 s.
			lb_gems.text = Mathf.RoundToInt(from + (to - from) * t / animationTime).ToString();
			yield return null;
		}
		lb_gems.text = to.ToString();
	}
}
