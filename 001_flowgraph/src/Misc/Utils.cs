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

namespace ALTEVEL
{
	public static class Utils
	{
		public static long Miliseconds { get; set; }
		public static void Fade(Transform target, bool fadeIn, float time, float delay, bool recursive) { }
		public static SpriteSplit GetSpriteIconByItemType(string icon, RewardItemType type) { return default; }
		public static void LoadLastLevel() { }
		public static string ReplaceStrings(string text, object[] values) { return default; }
		public static void SetSplitSprite(SpriteRenderer renderer, SpriteSplit split) { }
		public static void print(object message) { }
		public static void printFormat(string format, params object[] args) { }
	}
}
