namespace Ai
{
	// How a condition compares a value with its constant (as the flowgraph's IfElse compares).
	public enum Operation { Lower, LowerOrEqual, Equal, GreaterOrEqual, Greater, Not }
}
