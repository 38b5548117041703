// Stand-in for the Unity engine (UnityEngine.Debug): writes to the console; not Unity's code.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		/// <summary>
		/// Always true here, unlike Unity, where a non-development player build gives false.
		/// </summary>
		public static bool isDebugBuild
		{
			get { return true; }
		}

		public static void Log(object message)
		{
			Console.Out.WriteLine(message ?? "Null");
		}

		public static void LogWarning(object message)
		{
			Console.Out.WriteLine("[Warning] " + (message ?? "Null"));
		}

		public static void LogError(object message)
		{
			Console.Out.WriteLine("[Error] " + (message ?? "Null"));
		}

		public static void LogFormat(string format, params object[] args)
		{
			Log(string.Format(format, args));
		}

		public static void LogErrorFormat(string format, params object[] args)
		{
			LogError(string.Format(format, args));
		}
	}
}
