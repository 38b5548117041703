namespace Saga.Common
{
	public enum QuestStatus {  }
}
