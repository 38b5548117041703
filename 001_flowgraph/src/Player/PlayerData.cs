public static class PlayerData
{
	public static RequestPlayerUnits.PlayerUnitsResult PlayerUnits { get; set; }
	public static RequestStatusBarInfo.RequestStatusBarInfoResult StatusBarInfo { get; set; }
	public static void AppendRequestRewardVideoTimers() { }
	public static int HighestUnitLevel() { return default; }
	public static void Init() { }
	public static void Mercenaries_UpdateUnitsIDs(Shared_Unique_IDList savedMercs) { }
}
