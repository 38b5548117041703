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

public abstract class IDialogCondition
{
	public Dialog dialog { get; set; }
	public void Read(XmlElement element) { }
	public bool evaluate() { return default; }
	public static bool evaluateValue(bool value, bool expectedValue, DialogConditionOperator op) { return default; }
	public static DialogConditionOperator readOperator(XmlElement element, DialogConditionOperator defaultValue, string attributeName) { return default; }
}
