public class SceneCutscene : IScene
{
	public class SceneCutsceneData
	{
		public SceneCutsceneData() { }
		public string cutsceneName { get; set; }
		public object nextSceneData { get; set; }
		public string nextSceneName { get; set; }
	}
}
