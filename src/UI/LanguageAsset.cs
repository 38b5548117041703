/*
 * Instance parses the "strings" object of the JSON file on first use and keeps the table until
 * UnloadInstance, after which the next access reads the file again.
 */
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

// The language table: the game's texts by string id, read from Resources/language.json.
public class LanguageAsset : ScriptableObject
{
	static LanguageAsset instance;

	public Dictionary<string, string> strings = new Dictionary<string, string>();

	public static LanguageAsset Instance
	{
		get
		{
			if (instance == null)
			{
				TextAsset file = Resources.Load<TextAsset>("language");
				instance = CreateInstance<LanguageAsset>();
				// Each value is stored through JSONNode's conversion to string.
				foreach (KeyValuePair<string, JSONNode> item in JSON.Parse(file.text)["strings"].AsObject)
					instance.strings[item.Key] = item.Value;
			}
			return instance;
		}
	}

	public static void UnloadInstance()
	{
		instance = null;
	}
}
