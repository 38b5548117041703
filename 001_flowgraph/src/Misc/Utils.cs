using UnityEngine;
using Saga.Common;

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
