namespace Saga.Common
{
	public enum QuestType {  }
}
