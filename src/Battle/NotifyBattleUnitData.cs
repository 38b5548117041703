/*
 * One unit's state at the end of a battle, as sent inside NotifyBattleData. The slot is written as
 * the enum's number, and Stats and Actions are written through their own converters.
 */
using System.ComponentModel;
using Saga.Common;
using Saga.Database;
using Saga.Database.Entities;

// A player's unit after the battle.
[TypeConverter(typeof(JSONClassConverter<NotifyBattleUnitData>))]
public class NotifyBattleUnitData : DbBase
{
	public NotifyBattleUnitData() : base()
	{
	}

	/// <summary>
	/// A unit counts as alive when the alive argument is true; the constructor sets every [Db]
	/// member.
	/// </summary>
	public NotifyBattleUnitData(string unitId, Slots slot, PersistentStatList stats, PersistentActionList actions, int kills, float experience, bool alive) : base()
	{
		UnitId = unitId;
		Slot = slot;
		Stats = stats;
		Actions = actions;
		Kills = kills;
		Experience = experience;
		IsAlive = alive;
	}

	[Db("uid")]
	public string UnitId { get; set; }

	[Db("slot")]
	public Slots Slot { get; set; }

	[Db("stats")]
	public PersistentStatList Stats { get; set; }

	[Db("pacts")]
	public PersistentActionList Actions { get; set; }

	[Db("kills")]
	public int Kills { get; set; }

	[Db("exp")]
	public float Experience { get; set; }

	[Db("alive")]
	public bool IsAlive { get; set; }
}
