using Saga.Database;

public class InventoryItemInfoList : DbTable<InventoryItemInfo>
{
	public InventoryItemInfoList() { }
	public ItemRefList ToItemRefList() { return default; }
}
