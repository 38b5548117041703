using Saga.Database;

public class NotifyBattleUnitDataList : DbTable<NotifyBattleUnitData>
{
	public NotifyBattleUnitDataList() { }
}
