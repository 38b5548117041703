namespace Saga.Common
{
	public enum SkillEffects { SELF, TEAM, ENEMY, ENEMY_TEAM }
}
