using System.ComponentModel;
using Saga.Common;
using Saga.Database;

// A unit's skill: its action, the turns it needs to be ready again, and when it charges.
[TypeConverter(typeof(JSONClassConverter<SkillInfo>))]
public class SkillInfo : DbBase
{
	public SkillInfo() : base()
	{
	}

	[Db("act")]
	public Saga.Database.Entities.Action Action { get; set; }

	[Db("cd")]
	public int Cooldown { get; set; }

	[Db("cond")]
	public ActionConditionTrigger Condition { get; set; }

	[Db("condv")]
	public float ConditionValue { get; set; }

	/// <summary>
	/// HP on self or team heals, and HP on enemies deals damage; a null action does neither.
	/// </summary>
	internal bool Heals
	{
		get { return Action != null && Action.Stats == SkillStats.HP && (Action.Effect == SkillEffects.SELF || Action.Effect == SkillEffects.TEAM); }
	}

	internal bool DealsDamage
	{
		get { return Action != null && Action.Stats == SkillStats.HP && (Action.Effect == SkillEffects.ENEMY || Action.Effect == SkillEffects.ENEMY_TEAM); }
	}
}
