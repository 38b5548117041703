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

public class FadeScreenAnimation : MonoBehaviour
{
	public float timeElapsed { get; set; }
	public float timeTotal { get; set; }
	public event System.Action<string> OnFinished;
	public static FadeScreenAnimation find(string name) { return default; }
	public void startFadeFromTo(float from, float to, float time, System.Action<string> onStarted, System.Action<string> onFinished, string tag) { }
}
