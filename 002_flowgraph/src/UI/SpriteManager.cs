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

public class SpriteManager : MonoBehaviour
{
	public static SpriteManager findManagerByNameOrAdd(string name) { return default; }
	public void findSpriteAndMaskByName(string name, out Sprite rgb, out Sprite a) { rgb = null; a = null; }
	public Sprite findSpriteByName(string name) { return default; }
}
