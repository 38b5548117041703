namespace Saga.Common
{
	public enum SkillStats { HP, SPECIAL, COOLDOWN }
}
