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

public class LoadingScreen : MonoBehaviour
{
	public static LoadingScreen Instance { get; set; }
	public void Hide(LoadingScreen.Mode mode, LoadingScreen.TransitionMode transition) { }
	public void Show(LoadingScreen.Mode mode, LoadingScreen.TransitionMode transition) { }
	public void ShowUpdateRequired() { }
	public enum Mode { None, FullScreen }
	public enum TransitionMode { None, Instant, Fade }
}
