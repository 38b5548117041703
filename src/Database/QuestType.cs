/*
 * The kind of a quest: main, side or event.
 */
namespace Saga.Common
{
	public enum QuestType
	{
		Main, Side, Event
	}
}
