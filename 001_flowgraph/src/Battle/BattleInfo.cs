using Saga.Common;

public class BattleInfo
{
	public string EnemyId { get; set; }
	public InventoryItemInfoList EnemyItems { get; set; }
	public int EnemyLevel { get; set; }
	public string EnemyName { get; set; }
	public UnitInfoList EnemyUnits { get; set; }
	public float Experience { get; set; }
	public int Floor { get; set; }
	public int GemsBought { get; set; }
	public int GemsGained { get; set; }
	public InventoryItemInfoList ItemsGained { get; set; }
	public ItemIDCountList ItemsUsed { get; set; }
	public RequestNotifyBattleResult LastNotifyBattleResult { get; set; }
	public string MainQuestId { get; set; }
	public string PlayerId { get; set; }
	public InventoryItemInfoList PlayerItems { get; set; }
	public int PlayerLevel { get; set; }
	public string PlayerName { get; set; }
	public UnitInfoList PlayerUnits { get; set; }
	public string SubQuestId { get; set; }
	public WaveInfo WaveInfo { get; set; }
	public bool bossKilled { get; set; }
	public BattleMode mode { get; set; }
	public int weavesCount { get; set; }
}
