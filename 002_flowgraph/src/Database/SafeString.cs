namespace Saga.Security
{
	public class SafeString
	{
		public bool IsValid() { return default; }
		public static implicit operator string(SafeString v) { return default; }
		public static implicit operator SafeString(string v) { return default; }
	}
}
