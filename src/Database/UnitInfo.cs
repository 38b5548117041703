/*
 * A unit entry with its id, skin, tier, level and skill, read and written as a JSON object under
 * short keys.
 */
using System.ComponentModel;
using Saga.Common;
using Saga.Database;

[TypeConverter(typeof(JSONClassConverter<UnitInfo>))]
public class UnitInfo : DbBase
{
	[Db("uid")]
	public string UnitID { get; set; }

	[Db("skin")]
	public string Skin { get; set; }

	[Db("tier")]
	public Tier Tier { get; set; }

	[Db("lvl")]
	public int Level { get; set; }

	[Db("skill")]
	public SkillInfo Skill { get; set; }
}
