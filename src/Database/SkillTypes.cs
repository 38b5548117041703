namespace Saga.Common
{
	// Direct damage, or damage inflicted over time.
	public enum SkillTypes { DAMAGE, INFLICT }
}
