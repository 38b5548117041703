/*
 * An inventory entry read through its [Db] keys, with the reward type stored as a number and the
 * currency held as a nested object.
 */
using System.ComponentModel;
using Saga.Common;
using Saga.Database;
using Saga.Database.Entities;

[TypeConverter(typeof(JSONClassConverter<InventoryItemInfo>))]
public class InventoryItemInfo : DbBase
{
	[Db("id")]
	public string Id { get; set; }

	[Db("iid")]
	public string itemID { get; set; }

	[Db("name")]
	public string name { get; set; }

	[Db("desc")]
	public string description { get; set; }

	[Db("icon")]
	public string icon { get; set; }

	[Db("count")]
	public int itemCount { get; set; }

	[Db("type")]
	public RewardItemType itemType { get; set; }

	/// <summary>
	/// Read and written through CurrencyItemInfo's own JSONClassConverter.
	/// </summary>
	[Db("currency")]
	public Item.CurrencyItemInfo currency { get; set; }
}
