// How the last battle ended (R.lastBattleResult), for the scene shown after it.
public class BattleResult
{
	/// <summary>
	/// Both fields start null; set them before the next scene reads them.
	/// </summary>
	public BattleResult()
	{
	}

	public BattleCompletionState battleCompletionState { get; set; }
	public BattleInfo battleInfo { get; set; }
}
