namespace Saga.Common
{
	public enum QuestDifficulty {  }
}
