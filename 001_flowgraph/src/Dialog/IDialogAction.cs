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

public abstract class IDialogAction
{
	public Dialog dialog { get; set; }
	public float probability { get; set; }
	public void Read(XmlElement element) { }
	public void Start() { }
	public void Update(float dt) { }
}
