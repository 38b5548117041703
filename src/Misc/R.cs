public static class R
{
	public static BattleResult lastBattleResult { get; set; }
	// World units per pixel: sprites are imported at 100 pixels per unit.
	public static float pixelToUnitCoef = 0.01f;
	public static long timeMilisSinceEnterLoginScene { get; set; }
	public static StoreID GetStoreID { get; set; }
	public static bool HasInternet { get { return InternetChecker.InternetAvaible; } }

	static string loginLeftSceneName;
	static object loginLeftSceneData;

	public static bool InputEnabled
	{
		// Passes through to tk2dUIManager.Instance; nothing is kept here.
		get { return tk2dUIManager.Instance.InputEnabled; }
		set { tk2dUIManager.Instance.InputEnabled = value; }
	}

	// The scene (and its data) that was left for the Login scene, handed out once.
	internal static void EnterLoginScene(string sceneName, object sceneData)
	{
		loginLeftSceneName = sceneName;
		loginLeftSceneData = sceneData;
	}

	/// <summary>
	/// Hands the values over once. After this, both are null until EnterLoginScene is called again.
	/// </summary>
	public static void ExitLoginScene(ref string sceneName, ref object sceneData)
	{
		sceneName = loginLeftSceneName;
		sceneData = loginLeftSceneData;
		loginLeftSceneName = null;
		loginLeftSceneData = null;
	}
}
