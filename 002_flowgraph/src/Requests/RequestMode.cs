namespace ALTEVEL
{
	public enum RequestMode { NotifyBattle, BossKilled, LeaveQuest, GemPacks, GemPackValidate, Register, ServerInfo, Balance, Login, BindPlayerToGoogleAccount, UserPrefsSync, Mercenaries, MercenariesSave }
}
