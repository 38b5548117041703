public static class LocalLang
{
	public static string findTextWithStringId(string stringId, string defaultValue = null) { return default; }
}
