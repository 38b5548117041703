using System;
using Saga.Common;

namespace Saga.Database.Entities
{
	public class Action
	{
		public Duration Duration { get; set; }
		public SkillEffects Effect { get; set; }
		public SkillPower Power { get; set; }
		public SkillStats Stats { get; set; }
		public SkillSubTypes SubType { get; set; }
		public SkillTypes Type { get; set; }
	}
}
