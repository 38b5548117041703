/*
 * Outcomes of an action as bit flags, so several can be combined.
 */
namespace Saga.Common
{
	[System.Flags]
	public enum SkillPerformFlag { CRITICAL = 1, BLOCKED = 2, RESISTED = 4, CONDITION_FAILED = 8, EVADE = 16 }
}
