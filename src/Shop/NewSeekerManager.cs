using System;
using System.Collections.Generic;
using UnityEngine;

// Keeps the ids of units the player has not seen yet, so the UI can mark them as new.
public class NewSeekerManager
{
	private const string prefsKey = "new_seeker_ids";

	private static NewSeekerManager instance;

	public static NewSeekerManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new NewSeekerManager();
			}
			return instance;
		}
	}

	public void AddSeekerIDs(string[] ids)
	{
		// Stored as one comma-joined string; empty entries are dropped, so an unset key gives an
		// empty list.
		List<string> seekers = new List<string>(PlayerPrefs.GetString(prefsKey).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
		foreach (string id in ids)
		{
			// Ids already stored are kept once, in their first order.
			if (!seekers.Contains(id))
			{
				seekers.Add(id);
			}
		}
		PlayerPrefs.SetString(prefsKey, string.Join(",", seekers));
		// Written out at once rather than left to Unity's own save.
		PlayerPrefs.Save();
	}
}
