/*
 * Kinds of node anchors; an input of kind Other takes the kind of its first connected output.
 */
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
}
