using Saga.Database;

public class MercenaryInfoList : DbTable<MercenaryInfo>
{
	public MercenaryInfoList() { }
}
