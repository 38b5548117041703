public static class UserPrefs
{
	public static void DeserializeAndSave(string serialized) { }
	public static bool GetBoolWithKey(UserPrefsKey key) { return default; }
	public static int GetIntByKey(UserPrefsKey key) { return default; }
	public static long GetLongByKey(UserPrefsKey key) { return default; }
	public static string GetStringByKey(UserPrefsKey key) { return default; }
	public static bool HasKey(UserPrefsKey key) { return default; }
	public static void RemoveKey(UserPrefsKey key) { }
	public static string Serialize() { return default; }
	public static void SetBoolWithKey(UserPrefsKey key, bool value) { }
	public static void SetIntWithKey(UserPrefsKey key, int value) { }
	public static void SetLongWithKey(UserPrefsKey key, long value) { }
	public static void SetStringWithKey(UserPrefsKey key, string value) { }
	public static void rewind(bool flag) { }
}
