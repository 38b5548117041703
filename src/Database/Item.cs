/*
 * Item declares no keys of its own; its nested CurrencyItemInfo is read from "type" and "count".
 */
using System.ComponentModel;
using Saga.Common;

namespace Saga.Database.Entities
{
	public class Item : DbBase
	{
		[TypeConverter(typeof(JSONClassConverter<CurrencyItemInfo>))]
		public class CurrencyItemInfo : DbBase
		{
			[Db("type")]
			public CurrencyType currencyType { get; set; }

			[Db("count")]
			public int count { get; set; }
		}
	}
}
