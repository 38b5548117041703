using System;
using Saga.Security;

public class PlayerInfo
{
	public ClientInfo clientInfo { get; set; }
	public SafeString deviceName { get; set; }
	public SafeString playerId { get; set; }
	public PlayerSettings settings { get; set; }
	public static PlayerInfo sharedInstance { get; set; }
	public static TimeSpan timeDifference { get; set; }
	public static DateTime timeInitial { get; set; }
	public SafeString userId { get; set; }
	public SafeString userName { get; set; }
	public SafeString userPass { get; set; }
	public string BuildVersion { get; set; }
	public bool IsPlayerIdValid { get; set; }
	public void Clear() { }
	public void Load() { }
	public void Save() { }
	public bool isUserInfoValid() { return default; }
}
