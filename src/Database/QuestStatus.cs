/*
 * The state of a quest for the player: locked, open or completed.
 */
namespace Saga.Common
{
	public enum QuestStatus
	{
		Locked, Open, Completed
	}
}
