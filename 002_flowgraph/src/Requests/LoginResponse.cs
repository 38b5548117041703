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

public class LoginResponse : DbBase
{
	public bool IsNewPlayer { get; set; }
	public string Name { get; set; }
	public string deviceUserPrefs { get; set; }
	public string playerID { get; set; }
}
