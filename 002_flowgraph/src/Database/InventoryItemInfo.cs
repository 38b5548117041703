using Saga.Common;
using Saga.Database.Entities;

public class InventoryItemInfo
{
	public InventoryItemInfo() { }
	public string Id { get; set; }
	public Item.CurrencyItemInfo currency { get; set; }
	public string description { get; set; }
	public string icon { get; set; }
	public int itemCount { get; set; }
	public string itemID { get; set; }
	public RewardItemType itemType { get; set; }
	public string name { get; set; }
}
