public class NotifyBattleData
{
	public NotifyBattleData(string playerId, string mainQuestId, string subQuestId, int floor, int archived, int gems, float experience, NotifyBattleUnitDataList units) { }
	public ItemRefList ItemsGained { get; set; }
	public ItemIDCountList ItemsUsed { get; set; }
}
