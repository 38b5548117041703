using System.Collections.Generic;
using Saga.Common;
using Saga.Database;

public class RequestGemPacks : SagaRequest
{
	public class Data : DbBase
	{
		public List<DealPack> DealPacks { get; set; }
		public List<GemsPack> GemPacks { get; set; }
		public List<GemsPack> KeyPacks { get; set; }
		public Tier highestMercTier { get; set; }
		public bool receivedFirstInappReward { get; set; }
	}
}
