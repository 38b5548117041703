/*
 * A manager created on first use and kept across loads. changeScene records sceneData and loads
 * the level. An IScene registers itself through enter in its Awake, and Update then steps it
 * through init, initDelayed with setReady, and update on successive frames.
 */
using System.Collections;
using UnityEngine;

// Changes scenes by name through Application.LoadLevel, and drives the loaded scene's IScene.
public class SceneManager : MonoBehaviour
{
	static SceneManager instance;

	IScene scene;
	int stage;

	// The data the current scene was asked with.
	public object sceneData { get; private set; }

	public static SceneManager sharedManager
	{
		get
		{
			if (!instance)
			{
				GameObject go = new GameObject("SceneManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<SceneManager>();
			}
			return instance;
		}
	}

	public void changeScene(string sceneName, object sceneData = null)
	{
		// Leaving any scene except Intro for Login first hands R the scene being left and its old
		// data.
		if (sceneName == SceneIDs.Login && Application.loadedLevelName != SceneIDs.Intro)
		{
			R.EnterLoginScene(Application.loadedLevelName, this.sceneData);
		}
		this.sceneData = sceneData;
		Application.LoadLevel(sceneName);
	}

	public void changeSceneAsync(string sceneName, object sceneData = null)
	{
		StartCoroutine(changeSceneNextFrame(sceneName, sceneData));
	}

	IEnumerator changeSceneNextFrame(string sceneName, object sceneData)
	{
		// Waits one frame, so the load happens outside the caller's current update.
		yield return null;
		changeScene(sceneName, sceneData);
	}

	internal void enter(IScene newScene)
	{
		scene = newScene;
		stage = 0;
	}

	void Update()
	{
		if (!scene)
		{
			return;
		}
		// Example: the first frame after enter calls init, the second calls initDelayed and
		// setReady, and from the third on update runs every frame.
		if (stage == 0)
		{
			stage = 1;
			scene.init();
		}
		else if (stage == 1)
		{
			stage = 2;
			scene.initDelayed();
			scene.setReady();
		}
		else if (scene.ready)
		{
			scene.update();
		}
	}
}
