using UnityEngine;

// A scene's controller: SceneManager calls init, initDelayed and setReady on it once loaded, then update each frame.
public class IScene : MonoBehaviour
{
	internal bool ready;

	void Awake()
	{
		// Registering in Awake resets the manager's stage, so init follows on its next Update.
		SceneManager.sharedManager.enter(this);
	}

	public virtual void init()
	{
	}

	public virtual void initDelayed()
	{
	}

	public void setReady()
	{
		ready = true;
	}

	public virtual void update()
	{
	}
}
