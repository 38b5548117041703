using UnityEngine;
using ALTEVEL;

public class SplashOverlay : MonoBehaviour
{
	public static SplashOverlay self { get; set; }
	public event voidEmpty OnSplashFull;
	public void Splash(float time) { }
}
