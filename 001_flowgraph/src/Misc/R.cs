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

public static class R
{
	public static BattleResult lastBattleResult { get; set; }
	public static float pixelToUnitCoef { get; set; }
	public static long timeMilisSinceEnterLoginScene { get; set; }
	public static StoreID GetStoreID { get; set; }
	public static bool HasInternet { get; set; }
	public static bool InputEnabled { get; set; }
	public static void ExitLoginScene(ref string sceneName, ref object sceneData) { }
}
