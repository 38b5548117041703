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

public static class PlayerData
{
	public static RequestPlayerUnits.PlayerUnitsResult PlayerUnits { get; set; }
	public static RequestStatusBarInfo.RequestStatusBarInfoResult StatusBarInfo { get; set; }
	public static void AppendRequestRewardVideoTimers() { }
	public static int HighestUnitLevel() { return default; }
	public static void Init() { }
	public static void Mercenaries_UpdateUnitsIDs(Shared_Unique_IDList savedMercs) { }
}
