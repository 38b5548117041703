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

public class RequestRegister : SagaRequest
{
	public class RegisterResult : DbBase
	{
		public string PlayerId { get; set; }
		public string UserId { get; set; }
		public string UserName { get; set; }
	}
}
