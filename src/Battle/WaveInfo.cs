/*
 * One wave of a battle: its monsters and whether it is a boss wave or the last wave.
 */
using System.ComponentModel;
using Saga.Database;

// A wave of monsters of a battle.
[TypeConverter(typeof(JSONClassConverter<WaveInfo>))]
public class WaveInfo : DbBase
{
	public WaveInfo() : base()
	{
		// A reply without "monsters" keeps this empty list, because ReadMembers skips missing
		// keys.
		Monsters = new MonsterInfoList();
	}

	[Db("monsters")]
	public MonsterInfoList Monsters { get; set; }

	[Db("boss")]
	public bool IsBoss { get; set; }

	[Db("last")]
	public bool IsLast { get; set; }
}
