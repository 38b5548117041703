public class BattleResult
{
	public BattleResult() { }
	public BattleCompletionState battleCompletionState { get; set; }
	public BattleInfo battleInfo { get; set; }
}
