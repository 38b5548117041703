using UnityEngine;

public class LoadingScreen : MonoBehaviour
{
	public static LoadingScreen Instance { get; set; }
	public void Hide(LoadingScreen.Mode mode, LoadingScreen.TransitionMode transition) { }
	public void Show(LoadingScreen.Mode mode, LoadingScreen.TransitionMode transition) { }
	public void ShowUpdateRequired() { }
	public enum Mode { None, FullScreen }
	public enum TransitionMode { None, Instant, Fade }
}
