public class LanguageAsset
{
	public static void UnloadInstance() { }
}
