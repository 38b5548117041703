namespace Saga.Common
{
	// Whom an action aims at, seen from its caster.
	public enum SkillEffects { SELF, TEAM, ENEMY, ENEMY_TEAM }
}
