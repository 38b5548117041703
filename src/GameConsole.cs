using UnityEngine;

// The game's console: every message goes to the engine's log.
public static class GameConsole
{
	/// <summary>
	/// Each call passes straight to Unity's Debug; nothing is kept here.
	/// </summary>
	public static void Log(object message)
	{
		Debug.Log(message);
	}

	public static void LogError(object message)
	{
		Debug.LogError(message);
	}

	/// <summary>
	/// The args go to Debug.LogFormat unchanged and follow string.Format rules.
	/// </summary>
	public static void LogFormat(string format, params object[] args)
	{
		Debug.LogFormat(format, args);
	}
}
