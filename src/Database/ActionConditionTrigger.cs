namespace Saga.Common
{
	// When the condition of a unit's skill is checked (BattleConditionsController).
	public enum ActionConditionTrigger { ON_HEALTH, ON_START_WITH_FRIENDLY_TARGET, ON_START_WITH_ENEMY_TARGET }
}
