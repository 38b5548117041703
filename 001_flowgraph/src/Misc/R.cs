public static class R
{
	public static BattleResult lastBattleResult { get; set; }
	public static float pixelToUnitCoef { get; set; }
	public static long timeMilisSinceEnterLoginScene { get; set; }
	public static StoreID GetStoreID { get; set; }
	public static bool HasInternet { get; set; }
	public static bool InputEnabled { get; set; }
	public static void ExitLoginScene(ref string sceneName, ref object sceneData) { }
}
