using System;
using UnityEngine;

public class FadeScreenAnimation : MonoBehaviour
{
	public float timeElapsed { get; set; }
	public float timeTotal { get; set; }
	public event System.Action<string> OnFinished;
	public static FadeScreenAnimation find(string name) { return default; }
	public void startFadeFromTo(float from, float to, float time, System.Action<string> onStarted, System.Action<string> onFinished, string tag) { }
}
