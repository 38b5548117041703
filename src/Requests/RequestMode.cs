namespace ALTEVEL
{
	// A request's number: the server's mode, and the DBOutput key its answer fills.
	public enum RequestMode
	{
		/// <summary>
		/// The server fixes these numbers; AppendRequest sends each one as text, e.g. Login as
		/// "58".
		/// </summary>
		NotifyBattle = 10,
		BossKilled = 12,
		LeaveQuest = 13,
		Mercenaries = 33,
		MercenariesSave = 34,
		GemPacks = 39,
		GemPackValidate = 40,
		Register = 43,
		ServerInfo = 44,
		Balance = 45,
		Login = 58,
		BindPlayerToGoogleAccount = 59,
		UserPrefsSync = 60,
		RewardingVideoCheckTimer = 73
	}
}
