namespace Saga.Common
{
	public enum QuestTopology {  }
}
