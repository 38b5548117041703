using UnityEngine;

// The loading bar: its value moves towards the ratio it is given, at speed per second.
public class UILoadingBar : MonoBehaviour
{
	public static UILoadingBar current;

	public float speed = 1f;
	public float value;

	float target;

	void Awake()
	{
		current = this;
	}

	void OnDestroy()
	{
		if (current == this)
		{
			current = null;
		}
	}

	public void show()
	{
		gameObject.SetActive(true);
	}

	public void hide()
	{
		gameObject.SetActive(false);
	}

	public void setValue(float ratio, bool immediate)
	{
		// Targets outside 0..1 are clamped, e.g. 1.5 becomes 1.
		target = Mathf.Clamp01(ratio);
		if (immediate)
		{
			value = target;
		}
	}

	void Update()
	{
		// Moves at most speed per second: speed 1 takes one second from 0 to 1.
		value += Mathf.Clamp(target - value, -speed * Time.deltaTime, speed * Time.deltaTime);
	}
}
