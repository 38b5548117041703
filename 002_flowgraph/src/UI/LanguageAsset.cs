using System.Collections.Generic;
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
				instance = Resources.Load<LanguageAsset>("language");
			return instance;
		}
	}

	public static void UnloadInstance()
	{
		instance = null;
	}
}
