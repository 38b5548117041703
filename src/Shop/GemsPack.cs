using System.ComponentModel;
using Saga.Database;

[TypeConverter(typeof(JSONClassConverter<GemsPack>))]
public class GemsPack : DbBase
{
	[Db("sku")]
	public string SKU { get; set; }

	[Db("gems")]
	public int GemsCount { get; set; }

	// The price in USD the server keeps (for analytics); Cost is what the store shows.
	[Db("cost")]
	public float CostAnalitics { get; set; }

	[Db("currency")]
	public string Currency { get; set; }

	/// <summary>
	/// Has no Db key; BuyPremiumPopupItem shows Cost with Currency as the price.
	/// </summary>
	public float Cost { get; set; }
}
