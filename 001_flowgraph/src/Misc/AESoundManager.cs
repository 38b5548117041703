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

public class AESoundManager : MonoBehaviour
{
	public static AESoundManager Instance { get; set; }
	public void PlayMusic(int index, bool loop) { }
	public void PlaySFX(string name, bool loop, float delay) { }
}
