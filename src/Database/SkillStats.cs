namespace Saga.Common
{
	// The stat an action changes.
	public enum SkillStats { HP, SPECIAL, COOLDOWN }
}
