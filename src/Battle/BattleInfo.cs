/*
 * Holds the setup of one battle as read from the server through its [Db] keys: both sides with
 * their units and items, the quest, the floor and the wave. The members without a key are filled
 * in by the client during the battle and are never written to or read from JSON.
 */
using System.ComponentModel;
using Saga.Common;
using Saga.Database;

// Everything a battle starts from (sides, quest, waves), and what the player gains or uses in it.
[TypeConverter(typeof(JSONClassConverter<BattleInfo>))]
public class BattleInfo : DbBase
{
	/// <summary>
	/// The two lists start empty, so gains and uses can be added to them without a null check.
	/// </summary>
	public BattleInfo() : base()
	{
		ItemsGained = new InventoryItemInfoList();
		ItemsUsed = new ItemIDCountList();
	}

	[Db("mode")]
	public BattleMode mode { get; set; }

	[Db("pid")]
	public string PlayerId { get; set; }

	[Db("pname")]
	public string PlayerName { get; set; }

	[Db("plvl")]
	public int PlayerLevel { get; set; }

	[Db("punits")]
	public UnitInfoList PlayerUnits { get; set; }

	[Db("pitems")]
	public InventoryItemInfoList PlayerItems { get; set; }

	[Db("eid")]
	public string EnemyId { get; set; }

	[Db("ename")]
	public string EnemyName { get; set; }

	[Db("elvl")]
	public int EnemyLevel { get; set; }

	[Db("eunits")]
	public UnitInfoList EnemyUnits { get; set; }

	[Db("eitems")]
	public InventoryItemInfoList EnemyItems { get; set; }

	[Db("qid")]
	public string MainQuestId { get; set; }

	[Db("dqid")]
	public string SubQuestId { get; set; }

	[Db("floor")]
	public int Floor { get; set; }

	/// <summary>
	/// "waves" holds a count of waves, while WaveInfo holds the monsters of a single wave.
	/// </summary>
	[Db("waves")]
	public int weavesCount { get; set; }

	[Db("wave")]
	public WaveInfo WaveInfo { get; set; }

	[Db("exp")]
	public float Experience { get; set; }

	/// <summary>
	/// No [Db] key from here on, so WriteMembers and ReadMembers skip these members.
	/// </summary>
	public int GemsGained { get; set; }
	public int GemsBought { get; set; }
	public InventoryItemInfoList ItemsGained { get; set; }
	public ItemIDCountList ItemsUsed { get; set; }
	public bool bossKilled { get; set; }
	public RequestNotifyBattleResult LastNotifyBattleResult { get; set; }
}
