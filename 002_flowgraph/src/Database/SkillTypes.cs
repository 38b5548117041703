namespace Saga.Common
{
	public enum SkillTypes { DAMAGE, INFLICT }
}
