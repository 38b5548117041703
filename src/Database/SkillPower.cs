using System.ComponentModel;

namespace Saga.Database.Entities
{
	// An action's strength: a fixed amount, or a ratio (0.25 is 25%) when isRatio.
	[TypeConverter(typeof(JSONClassConverter<SkillPower>))]
	public class SkillPower : DbBase
	{
		/// <summary>
		/// The constructor is parameterless, as the converter's Activator call requires.
		/// </summary>
		public SkillPower() : base()
		{
		}

		[Db("val")]
		public float fixedValue { get; set; }

		[Db("ratio")]
		public bool isRatio { get; set; }
	}
}
