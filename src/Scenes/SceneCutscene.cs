using UnityEngine;

// Plays the cutscene object named by its data until it is gone or inactive, then goes on to the next scene.
public class SceneCutscene : IScene
{
	SceneCutsceneData data;
	GameObject cutscene;

	public override void initDelayed()
	{
		base.initDelayed();
		data = SceneManager.sharedManager.sceneData as SceneCutsceneData;
		if (data != null)
		{
			// Looked up once; a cutscene missing at this point counts as already finished.
			cutscene = GameObject.Find(data.cutsceneName);
		}
	}

	public override void update()
	{
		base.update();
		// Unity's bool check on cutscene is false once the object is destroyed.
		if (data != null && !(cutscene && cutscene.activeSelf))
		{
			SceneManager.sharedManager.changeSceneAsync(data.nextSceneName, data.nextSceneData);
			// Cleared so the scene change is asked for only once.
			data = null;
		}
	}

	public class SceneCutsceneData
	{
		public string cutsceneName;
		public object nextSceneData;
		public string nextSceneName;
	}
}
