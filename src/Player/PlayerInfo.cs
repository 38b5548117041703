/*
 * sharedInstance creates a PlayerInfo on first use that holds the user and player ids, name and
 * password as SafeStrings, plus settings. Load reads them and the music flag from PlayerPrefs.
 * Save writes them and flushes, and Clear blanks the four strings and deletes their keys.
 */
using System;
using UnityEngine;
using Saga.Security;

// The player's identity and settings, kept in PlayerPrefs.
public class PlayerInfo
{
	static PlayerInfo instance;

	public ClientInfo clientInfo = new ClientInfo();
	public PlayerSettings settings = new PlayerSettings();
	public SafeString userId = "";
	public SafeString playerId = "";
	public SafeString userName = "";
	public SafeString userPass = "";

	public static TimeSpan timeDifference;
	public static DateTime timeInitial;

	public static PlayerInfo sharedInstance
	{
		get
		{
			if (instance == null)
			{
				instance = new PlayerInfo();
			}
			return instance;
		}
	}

	public SafeString deviceName
	{
		// The SafeString comes from the implicit string conversion of the device's unique
		// identifier.
		get { return SystemInfo.deviceUniqueIdentifier; }
	}

	public string BuildVersion
	{
		get
		{
			VersionAsset v = Resources.Load<VersionAsset>("version");
			// For example, 1, 4 and 27 give "1.4.27"; without the version asset the result is
			// empty.
			return v != null ? string.Format("{0}.{1}.{2}", v.MajorVersion, v.MinorVersion, v.Build) : string.Empty;
		}
	}

	public bool IsPlayerIdValid
	{
		get { return playerId.IsValid(); }
	}

	public bool isUserInfoValid()
	{
		return userId.IsValid() && userName.IsValid();
	}

	public void Load()
	{
		userId = PlayerPrefs.GetString("userId");
		playerId = PlayerPrefs.GetString("playerId");
		userName = PlayerPrefs.GetString("userName");
		userPass = PlayerPrefs.GetString("userPass");
		// musicOn is on when the key was never saved, since 1 is the fallback.
		settings.musicOn = PlayerPrefs.GetInt("musicOn", 1) == 1;
	}

	public void Save()
	{
		PlayerPrefs.SetString("userId", userId);
		PlayerPrefs.SetString("playerId", playerId);
		PlayerPrefs.SetString("userName", userName);
		PlayerPrefs.SetString("userPass", userPass);
		PlayerPrefs.SetInt("musicOn", settings.musicOn ? 1 : 0);
		PlayerPrefs.Save();
	}

	public void Clear()
	{
		userId = playerId = userName = userPass = "";
		PlayerPrefs.DeleteKey("userId");
		PlayerPrefs.DeleteKey("playerId");
		PlayerPrefs.DeleteKey("userName");
		PlayerPrefs.DeleteKey("userPass");
	}
}
