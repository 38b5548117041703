/*
 * Declares a delegate type that takes one bool and returns nothing.
 */
namespace ALTEVEL
{
	public delegate void voidBool(bool b);
}
