/*
 * Fades a CanvasGroup in while the internet checker reports no connection and out once the
 * connection returns. fadeSpeed is the number of seconds a full fade takes: with 0.5 and a 0.1 s
 * frame, alpha moves 0.2 per frame, clamped to 0..1. Unscaled time keeps the fade running while
 * the game is paused.
 */
using UnityEngine;

public class InternetMonitor : MonoBehaviour
{
    public CanvasGroup canvasGroup;

    private bool visible = false;

    public float fadeSpeed = 1.0f;

	// Use this for initialization
	void Start ()
    {
        SagaRequestComponent.Current.GetComponent<InternetChecker>().registerStatusChangedListener(OnInternetStatusChanged);
	}

    private void OnInternetStatusChanged(bool inetOn)
    {
        visible = !inetOn;
    }
	
	// Update is called once per frame
	void Update () 
    {
        if(visible)
        {
            if(canvasGroup.alpha < 1.0f)
            {
                canvasGroup.alpha = Mathf.Clamp01(canvasGroup.alpha + Time.unscaledDeltaTime / fadeSpeed);
            }
        }
        else
        {
            if(canvasGroup.alpha > 0.0f)
            {
                canvasGroup.alpha = Mathf.Clamp01(canvasGroup.alpha - Time.unscaledDeltaTime / fadeSpeed);
            }
        }
	}
}
