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

public class AETopMenu : MonoBehaviour
{
	public static voidEmpty OnLeaveSceneDelegated { get; set; }
	public static AETopMenu self { get; set; }
	public TopMenuInfo Info { get; set; }
	public void RequestData(System.Action<System.Action> onData) { }
}
