namespace flowgraph
{
	public enum AnchorType
	{
		Default = 0,
		Function = 1,
		Event = 2,
		Bool = 3,
		Integer = 4,
		String = 5,
		Float = 6,
		Other = 7,
		Array = 8
	}

	// The anchor names that the 001 nodes use.
	public static class CAT
	{
		public const AnchorType ACTION = AnchorType.Default;
		public const AnchorType SIGNAL = AnchorType.Event;
		public const AnchorType BOOL = AnchorType.Bool;
		public const AnchorType INT = AnchorType.Integer;
		public const AnchorType STRING = AnchorType.String;
		public const AnchorType DATA = AnchorType.Other;
		public const AnchorType JSON = AnchorType.Array;
	}
}
