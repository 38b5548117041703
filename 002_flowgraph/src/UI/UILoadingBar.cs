using UnityEngine;

public class UILoadingBar : MonoBehaviour
{
	public static UILoadingBar current { get; set; }
	public void hide() { }
	public void setValue(float ratio, bool immediate) { }
	public void show() { }
}
