using System.ComponentModel;
using Saga.Database;

// An item (or unit) id with a count; flag: the unit is bought at its max level.
[TypeConverter(typeof(JSONClassConverter<ItemIDCount>))]
public class ItemIDCount : DbBase
{
	/// <summary>
	/// Parameterless constructor for the JSON converter, which creates instances through Activator
	/// with non-public access.
	/// </summary>
	ItemIDCount()
	{
	}

	public ItemIDCount(string id, int count, bool flag)
	{
		this.id = id;
		this.count = count;
		this.flag = flag;
	}

	[Db("id")]
	public string id { get; set; }

	[Db("count")]
	public int count { get; set; }

	[Db("max")]
	public bool flag { get; set; }
}
