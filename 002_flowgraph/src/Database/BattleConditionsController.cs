namespace Saga.Common.AI
{
	public class BattleConditionsController
	{
		public void checkOnEnemies() { }
		public void checkOnFriendlies() { }
		public void checkOnHealth() { }
	}
}
