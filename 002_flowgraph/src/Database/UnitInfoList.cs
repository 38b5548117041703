using Saga.Database;

public class UnitInfoList : DbTable<UnitInfo>
{
	public UnitInfoList() { }
}
