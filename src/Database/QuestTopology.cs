/*
 * The layout of a quest: a linear path or a dungeon.
 */
namespace Saga.Common
{
	public enum QuestTopology
	{
		Linear, Dungeon
	}
}
