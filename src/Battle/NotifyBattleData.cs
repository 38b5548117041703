/*
 * The report sent to the server when a battle ends. It is written through its [Db] keys, which
 * match BattleInfo's for the player, the quest and the floor.
 */
using System.ComponentModel;
using Saga.Database;

// What the server is told of a finished battle.
[TypeConverter(typeof(JSONClassConverter<NotifyBattleData>))]
public class NotifyBattleData : DbBase
{
	/// <summary>
	/// Used when the entity is created by reflection, as in JSONClassConverter.
	/// </summary>
	public NotifyBattleData() : base()
	{
	}

	/// <summary>
	/// ItemsGained and ItemsUsed are not set here; while they stay null, WriteMembers leaves out
	/// "igained" and "iused".
	/// </summary>
	public NotifyBattleData(string playerId, string mainQuestId, string subQuestId, int floor, int archived, int gems, float experience, NotifyBattleUnitDataList units) : base()
	{
		PlayerId = playerId;
		MainQuestId = mainQuestId;
		SubQuestId = subQuestId;
		Floor = floor;
		Archived = archived;
		Gems = gems;
		Experience = experience;
		Units = units;
	}

	[Db("pid")]
	public string PlayerId { get; set; }

	[Db("qid")]
	public string MainQuestId { get; set; }

	[Db("dqid")]
	public string SubQuestId { get; set; }

	[Db("floor")]
	public int Floor { get; set; }

	[Db("arch")]
	public int Archived { get; set; }

	[Db("gems")]
	public int Gems { get; set; }

	[Db("exp")]
	public float Experience { get; set; }

	[Db("units")]
	public NotifyBattleUnitDataList Units { get; set; }

	[Db("igained")]
	public ItemRefList ItemsGained { get; set; }

	[Db("iused")]
	public ItemIDCountList ItemsUsed { get; set; }
}
