using System.ComponentModel;
using Saga.Database;

[TypeConverter(typeof(JSONTableConverter<InventoryItemInfoList, InventoryItemInfo>))]
public class InventoryItemInfoList : DbTable<InventoryItemInfo>
{
	// The items by their item id and count, as the server takes them.
	public ItemRefList ToItemRefList()
	{
		ItemRefList refs = new ItemRefList();
		foreach (InventoryItemInfo item in this)
			refs.Add(new ItemIDCount(item.itemID, item.itemCount, false));
		return refs;
	}
}
