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

public class AEPopup : MonoBehaviour
{
	public bool Visible { get; set; }
	public event voidEmpty OnDidHide;
	public event voidEmpty OnWillShow;
	public static AEPopup GetPopUpByID(string id) { return default; }
	public void Hide() { }
	public void Show(AEPopup.AnimationMode mode = 0) { }
	public enum AnimationMode { Fade }
}
