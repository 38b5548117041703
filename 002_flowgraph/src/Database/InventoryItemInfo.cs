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
