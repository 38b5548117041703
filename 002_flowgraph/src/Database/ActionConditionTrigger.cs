namespace Saga.Common
{
	public enum ActionConditionTrigger { ON_HEALTH, ON_START_WITH_FRIENDLY_TARGET, ON_START_WITH_ENEMY_TARGET }
}
