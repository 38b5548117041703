using System.ComponentModel;
using Saga.Common;

namespace Saga.Database.Entities
{
	// One effect of a skill: which stat of whom it changes, and by how much.
	[TypeConverter(typeof(JSONClassConverter<Action>))]
	public class Action : DbBase
	{
		public Action() : base()
		{
			// Starts non-null, so JSON without a "pow" key still leaves a SkillPower here.
			Power = new SkillPower();
		}

		[Db("type")]
		public SkillTypes Type { get; set; }

		[Db("sub")]
		public SkillSubTypes SubType { get; set; }

		[Db("stat")]
		public SkillStats Stats { get; set; }

		[Db("eff")]
		public SkillEffects Effect { get; set; }

		[Db("pow")]
		public SkillPower Power { get; set; }

		[Db("dur")]
		public Duration Duration { get; set; }
	}
}
