/*
 * Typed getters and setters over PlayerPrefs that all store strings, named after the UserPrefsKey
 * member: a bool becomes "1" or "0", and a number becomes its decimal text. Serialize and
 * DeserializeAndSave move every present key as one JSON object of strings. rewind deletes keys by
 * walking the enum.
 */
using System;
using UnityEngine;
using SimpleJSON;

// The player's preferences, kept in PlayerPrefs as strings under the key's name.
public static class UserPrefs
{
	// Kept by rewind(true): they belong to the device's sign-in, not to the player.
	static readonly UserPrefsKey[] loginKeys = { UserPrefsKey.key_last_balance_update, UserPrefsKey.key_did_login_last, UserPrefsKey.key_google_user_id };

	public static bool HasKey(UserPrefsKey key)
	{
		return PlayerPrefs.HasKey(key.ToString());
	}

	public static void RemoveKey(UserPrefsKey key)
	{
		PlayerPrefs.DeleteKey(key.ToString());
	}

	public static string GetStringByKey(UserPrefsKey key)
	{
		return PlayerPrefs.GetString(key.ToString());
	}

	public static void SetStringWithKey(UserPrefsKey key, string value)
	{
		PlayerPrefs.SetString(key.ToString(), value);
	}

	public static bool GetBoolWithKey(UserPrefsKey key)
	{
		// Only the exact string "1" reads as true, so a missing key reads as false.
		return GetStringByKey(key) == "1";
	}

	public static void SetBoolWithKey(UserPrefsKey key, bool value)
	{
		SetStringWithKey(key, value ? "1" : "0");
	}

	public static int GetIntByKey(UserPrefsKey key)
	{
		int value;
		// A missing key, or text that does not parse as an int (such as "12x"), returns 0.
		return int.TryParse(GetStringByKey(key), out value) ? value : 0;
	}

	public static void SetIntWithKey(UserPrefsKey key, int value)
	{
		SetStringWithKey(key, value.ToString());
	}

	public static long GetLongByKey(UserPrefsKey key)
	{
		long value;
		// Same rule as GetIntByKey: text that does not parse as a long returns 0.
		return long.TryParse(GetStringByKey(key), out value) ? value : 0;
	}

	public static void SetLongWithKey(UserPrefsKey key, long value)
	{
		SetStringWithKey(key, value.ToString());
	}

	// Every key present, as a JSON object.
	public static string Serialize()
	{
		JSONClass json = new JSONClass();
		// Only names in the enum are read, so PlayerPrefs entries under other names are left out.
		foreach (UserPrefsKey key in Enum.GetValues(typeof(UserPrefsKey)))
		{
			if (HasKey(key))
			{
				json.Add(key.ToString(), GetStringByKey(key));
			}
		}
		return json.ToString();
	}

	public static void DeserializeAndSave(string serialized)
	{
		if (string.IsNullOrEmpty(serialized))
		{
			return;
		}
		// JSON fields that match no enum member are ignored, and each match is stored as its
		// string Value.
		JSONClass json = JSONNode.Parse(serialized).AsObject;
		foreach (UserPrefsKey key in Enum.GetValues(typeof(UserPrefsKey)))
		{
			if (json.ContainsKey(key.ToString()))
			{
				SetStringWithKey(key, json[key.ToString()].Value);
			}
		}
		// Writes to disk at once, unlike the single setters above.
		PlayerPrefs.Save();
	}

	// Removes the player's keys; the device's sign-in keys too unless keepLoginKeys.
	public static void rewind(bool keepLoginKeys)
	{
		foreach (UserPrefsKey key in Enum.GetValues(typeof(UserPrefsKey)))
		{
			// IndexOf < 0 means the key is not a login key; with keepLoginKeys false, every enum
			// key is removed.
			if (!keepLoginKeys || Array.IndexOf(loginKeys, key) < 0)
			{
				RemoveKey(key);
			}
		}
	}
}
