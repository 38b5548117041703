/*
 * Declares a delegate type that takes one string and returns nothing.
 */
namespace ALTEVEL
{
	public delegate void voidString(string s);
}
