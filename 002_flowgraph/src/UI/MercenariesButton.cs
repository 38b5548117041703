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

public class MercenariesButton : Button
{
	public MercenariesButton.Action action { get; set; }
	public bool Active { get; set; }
	public bool Highlighted { get; set; }
	public static MercenariesButton FindByAction(MercenariesButton.Action action) { return default; }
	public enum Action { ShowTier1, ShowTier2, ShowTier3, ShowTier4, ShowTier5, ShowTier6, ShowTier7, ShowTier8, CancelHire, DoHire }
}
