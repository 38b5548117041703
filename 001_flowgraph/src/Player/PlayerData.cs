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

	// Asks for the rewarded video timers (mode 73, DBOutput.RewardingVideoTimers) with the next request; the server counts the video just watched.
	public static void AppendRequestRewardVideoTimers()
	{
		UnifiedRequest.Instance.AppendRequest((RequestMode)73);
	}

	public static int HighestUnitLevel() { return default; }
	// Forgets the data of the previous player: it is requested again for the one that goes to the map.
	public static void Init()
	{
		PlayerUnits = null;
		StatusBarInfo = null;
	}

	// Hired mercenaries were added with the mercenary's id (sharedID); the server gave each its own unit id (uniqueID).
	public static void Mercenaries_UpdateUnitsIDs(Shared_Unique_IDList savedMercs)
	{
		foreach (Shared_Unique_ID saved in savedMercs)
		{
			UnitInfo unit = PlayerUnits.units.Find(obj => obj.UnitID == saved.sharedID);
			if (unit != null)
			{
				unit.UnitID = saved.uniqueID;
			}
		}
	}
}
