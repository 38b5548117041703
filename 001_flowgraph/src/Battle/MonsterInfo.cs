using System.ComponentModel;
using Saga.Database;

// A unit the game runs, with its skill.
[TypeConverter(typeof(JSONClassConverter<MonsterInfo>))]
public class MonsterInfo : UnitInfo
{
	[Db("skill")]
	public SkillInfo Skill { get; set; }
}
