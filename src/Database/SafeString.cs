namespace Saga.Security
{
	// A string value (ids) kept in its own type; null and "" are not valid.
	public class SafeString
	{
		readonly string value;

		public SafeString(string value)
		{
			this.value = value;
		}

		public bool IsValid()
		{
			return !string.IsNullOrEmpty(value);
		}

		public override string ToString()
		{
			return value;
		}

		public static implicit operator string(SafeString v)
		{
			// A null SafeString gives null instead of throwing.
			return v is null ? null : v.value;
		}

		/// <summary>
		/// Null and empty strings convert too, so check IsValid.
		/// </summary>
		public static implicit operator SafeString(string v)
		{
			return new SafeString(v);
		}
	}
}
