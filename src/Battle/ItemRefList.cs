using System.ComponentModel;
using Saga.Database;

// Items by id and count, as the server takes them.
[TypeConverter(typeof(JSONTableConverter<ItemRefList, ItemIDCount>))]
public class ItemRefList : DbTable<ItemIDCount>
{
	/// <summary>
	/// Holds ItemIDCount rows, the element type the converter reads and writes.
	/// </summary>
	public ItemRefList()
	{
	}
}
