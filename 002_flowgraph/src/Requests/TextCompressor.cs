namespace ALTEVEL
{
	public static class TextCompressor
	{
		public static string PackString(string input) { return default; }
		public static string UnPackString(string input) { return default; }
	}
}
