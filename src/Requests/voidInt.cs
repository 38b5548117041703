/*
 * Declares a delegate type that takes one int and returns nothing.
 */
namespace ALTEVEL
{
	public delegate void voidInt(int i);
}
