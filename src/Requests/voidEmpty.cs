/*
 * Declares a delegate type that takes no arguments and returns nothing.
 */
namespace ALTEVEL
{
	public delegate void voidEmpty();
}
