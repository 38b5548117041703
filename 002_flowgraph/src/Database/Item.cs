using Saga.Common;

namespace Saga.Database.Entities
{
	public class Item
	{
		public class CurrencyItemInfo
		{
			public CurrencyItemInfo() { }
			public int count { get; set; }
			public CurrencyType currencyType { get; set; }
		}
	}
}
