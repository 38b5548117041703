/*
 * Plays the intro frames one at a time, fading each CanvasGroup in and out over timePerFrame
 * seconds of unscaled time. After the last frame it requests an async change to the login scene.
 */
using UnityEngine;

public class SceneIntro : IScene
{
	public CanvasGroup[] frames;
	public float timePerFrame;
	public float clamp = 5;

	float timePerFrameElapsed;
	int currentFrameIndex;

	public override void initDelayed()
	{
		base.initDelayed();
		timePerFrameElapsed = 0;
		currentFrameIndex = 0;
	}

	public override void update()
	{
		base.update();

		if (currentFrameIndex < frames.Length)
		{
			timePerFrameElapsed += Time.unscaledDeltaTime;
			float ratio = Mathf.Clamp01(timePerFrameElapsed / timePerFrame);
			// The sine is multiplied by clamp before being clamped to 1, so each frame reaches
			// full opacity early and holds it. With clamp 5, alpha stays at 1 for ratio between
			// about 0.064 and 0.936.
			frames[currentFrameIndex].alpha = Mathf.Clamp01(Mathf.Sin(Mathf.PI * ratio) * clamp);
			
			// Because ratio is clamped, it becomes exactly 1 once the elapsed time reaches
			// timePerFrame.
			if (ratio == 1)
			{
				currentFrameIndex++;
				timePerFrameElapsed = 0;
				
				if (currentFrameIndex >= frames.Length)
				{
					SceneManager.sharedManager.changeSceneAsync(SceneIDs.Login);
				}
			}
		}
	}
}
