// Texts of the language table by string id.
public static class LocalLang
{
	/// <summary>
	/// Returns defaultValue when there is no table, no id or no entry.
	/// </summary>
	public static string findTextWithStringId(string stringId, string defaultValue = null)
	{
		LanguageAsset lang = LanguageAsset.Instance;
		string text;
		if (lang != null && stringId != null && lang.strings.TryGetValue(stringId, out text))
			return text;
		return defaultValue;
	}
}
