using UnityEngine;

// Fits a view to the area eMin..eMax (local units of a 4:3 screen), stretched to the screen's width.
public class AEFitScreenLayoutAddon : MonoBehaviour
{
	public Vector3 eMin;
	public Vector3 eMax;

	public void Refresh()
	{
		// For example, 16:9 gives 1.778 / 1.333 = 1.33, so the area becomes a third wider.
		float stretch = (Screen.width / (float)Screen.height) / (4f / 3f);
		Vector3 size = eMax - eMin;
		transform.localPosition = (eMin + eMax) * 0.5f;
		BoxCollider2D area = GetComponent<BoxCollider2D>();
		if (area)
		{
			// Only the width stretches; the height stays as it is at 4:3.
			area.size = new Vector2(size.x * stretch, size.y);
		}
	}
}
