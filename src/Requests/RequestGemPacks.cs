/*
 * Wraps the gem shop answer. Data reads the gems, keys and deals lists and two flags from their Db
 * fields. Its constructor gives a fresh Data empty lists rather than nulls.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Saga.Common;
using Saga.Database;

public class RequestGemPacks : SagaRequest
{
	[TypeConverter(typeof(JSONClassConverter<Data>))]
	public class Data : DbBase
	{
		public Data()
		{
			GemPacks = new List<GemsPack>();
			KeyPacks = new List<GemsPack>();
			DealPacks = new List<DealPack>();
		}

		[Db("gems")]
		public List<GemsPack> GemPacks { get; set; }

		[Db("keys")]
		public List<GemsPack> KeyPacks { get; set; }

		[Db("deals")]
		public List<DealPack> DealPacks { get; set; }

		[Db("hmt")]
		public Tier highestMercTier { get; set; }

		[Db("fir")]
		public bool receivedFirstInappReward { get; set; }
	}
}
