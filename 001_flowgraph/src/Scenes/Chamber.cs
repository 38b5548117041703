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

public class Chamber : MonoBehaviour
{
	protected virtual void Awake() { }
	protected virtual void Enter() { }
	protected virtual void Exit() { }
	protected virtual void OnDestroy() { }
	protected virtual void Start() { }
}
