using ALTEVEL;

public static class PlayerData
{
	private static RequestPlayerUnits.PlayerUnitsResult playerUnits;
	private static RequestStatusBarInfo.RequestStatusBarInfoResult statusBarInfo;

	// Empty until the player's data is received.
	public static RequestPlayerUnits.PlayerUnitsResult PlayerUnits
	{
		get
		{
			// Made on demand, so callers never get null; Init resets it to a new empty result.
			if (playerUnits == null)
			{
				playerUnits = new RequestPlayerUnits.PlayerUnitsResult();
			}
			return playerUnits;
		}
		set { playerUnits = value; }
	}

	public static RequestStatusBarInfo.RequestStatusBarInfoResult StatusBarInfo
	{
		get
		{
			if (statusBarInfo == null)
			{
				statusBarInfo = new RequestStatusBarInfo.RequestStatusBarInfoResult();
			}
			return statusBarInfo;
		}
		set { statusBarInfo = value; }
	}

	// Asks for the rewarded video timers with the next request.
	public static void AppendRequestRewardVideoTimers()
	{
		UnifiedRequest.Instance.AppendRequest(RequestMode.RewardingVideoCheckTimer);
	}

	public static int HighestUnitLevel()
	{
		// Starts at 1, so with no units, or all units below level 1, the answer is 1.
		int highest = 1;
		foreach (UnitInfo unit in PlayerUnits.units)
		{
			highest = System.Math.Max(highest, unit.Level);
		}
		return highest;
	}

	// Forgets the data of the previous player: it is requested again for the one that goes to the map.
	public static void Init()
	{
		// Setting null makes both getters build new empty results on the next read.
		PlayerUnits = null;
		StatusBarInfo = null;
	}

	// Hired mercenaries were added with the mercenary's id (sharedID); the server gave each its own unit id (uniqueID).
	public static void Mercenaries_UpdateUnitsIDs(Shared_Unique_IDList savedMercs)
	{
		foreach (Shared_Unique_ID saved in savedMercs)
		{
			// Each entry renames the first unit still holding the shared id, so two hires of one
			// mercenary get one unique id each. An entry with no match is skipped.
			UnitInfo unit = PlayerUnits.units.Find(obj => obj.UnitID == saved.sharedID);
			if (unit != null)
			{
				unit.UnitID = saved.uniqueID;
			}
		}
	}
}
