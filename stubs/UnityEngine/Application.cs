// Stand-in for the Unity engine (UnityEngine: Application, RuntimePlatform, NetworkReachability, SystemInfo, PlayerPrefs, Resources):
// plain behaviour so the game's scripts run on .NET on a desktop; not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, LinuxPlayer, LinuxEditor, IPhonePlayer, Android, WP8Player
	}

	public enum NetworkReachability
	{
		NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		static readonly RuntimePlatform desktop = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
			: OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

		// Set by the host.
		public static RuntimePlatform platform { get; set; } = desktop;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static int targetFrameRate { get; set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>
		/// Always true in this stub, while Unity reports false in the Editor outside Play mode.
		/// </summary>
		public static bool isPlaying
		{
			get { return true; }
		}

		public static bool isMobilePlatform
		{
			get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.WP8Player; }
		}

		// Hands the level to Engine.SceneLoader (at the end of the frame when called during Engine.Tick).
		public static void LoadLevel(string name)
		{
			Engine.LoadLevel(name);
		}

		internal static void Reset()
		{
			platform = desktop;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			targetFrameRate = -1;
			loadedLevelName = "";
		}
	}

	public static class SystemInfo
	{
		// Stable for a machine: a hash of its name.
		public static string deviceUniqueIdentifier
		{
			get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
		}
	}

	// Kept in memory.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			values.Remove(key);
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		/// <summary>
		/// Empty in this stub, so nothing reaches disk and the values are lost when the process
		/// ends, unlike Unity, which writes the preferences to persistent storage.
		/// </summary>
		public static void Save()
		{
		}
	}

	// Objects the host registers under a path; else a ScriptableObject read from "<DataFolder>/<path>.json".
	public static class Resources
	{
		static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
		static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true };

		public static string DataFolder = Path.Combine(AppContext.BaseDirectory, "Resources");

		// Host API.
		public static void Register(string path, Object obj)
		{
			registered[path] = obj;
		}

		internal static void Clear()
		{
			registered.Clear();
		}

		public static T Load<T>(string path) where T : Object
		{
			if (registered.TryGetValue(path, out Object obj))
			{
				if (obj is T found)
				{
					return found;
				}
				if (obj is GameObject go)
				{
					return go.GetComponent<T>();
				}
				return (obj as Component)?.gameObject as T;
			}
			string file = Path.Combine(DataFolder, path + ".json");
			if (typeof(T) == typeof(TextAsset) && File.Exists(file))
			{
				return new TextAsset(File.ReadAllText(file)) as T;
			}
			if (!typeof(ScriptableObject).IsAssignableFrom(typeof(T)) || !File.Exists(file))
			{
				return null;
			}
			T asset = JsonSerializer.Deserialize<T>(File.ReadAllText(file), json);
			asset.name = Path.GetFileName(path);
			registered[path] = asset;
			return asset;
		}
	}
}
