/*
 * Instance loads the array from the balance key of PlayerPrefs on first use, or starts empty.
 * Update only replaces Data in memory, and Save writes it back.
 */
using UnityEngine;
using SimpleJSON;

// The game's balance data from the server, kept in PlayerPrefs.
public class BalanceFile
{
	static BalanceFile instance;

	public JSONArray Data;

	public static BalanceFile Instance
	{
		get
		{
			if (instance == null)
			{
				string saved = PlayerPrefs.GetString("balance");
				instance = new BalanceFile { Data = saved.Length > 0 ? JSONNode.Parse(saved).AsArray : new JSONArray() };
			}
			return instance;
		}
	}

	public void Update(JSONArray data)
	{
		Data = data;
	}

	public void Save()
	{
		PlayerPrefs.SetString("balance", Data.ToString());
		PlayerPrefs.Save();
	}
}
