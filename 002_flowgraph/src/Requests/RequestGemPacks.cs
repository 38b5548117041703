using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using ALTEVEL;
using Saga.Common;
using Saga.Common.AI;
using Saga.Database;
using Saga.Database.Entities;
using Saga.Security;
using com.shephertz.app42.paas.sdk.csharp.customcode;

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
