namespace Saga.Database.Entities
{
	public class SkillPower
	{
		public float fixedValue { get; set; }
		public bool isRatio { get; set; }
	}
}
