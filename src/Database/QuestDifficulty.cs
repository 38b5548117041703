/*
 * The three difficulty levels a quest can have: easy, normal or hard.
 */
namespace Saga.Common
{
	public enum QuestDifficulty
	{
		Easy, Normal, Hard
	}
}
