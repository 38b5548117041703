/*
 * Declares a delegate type that takes one App42Response and returns nothing.
 */
namespace ALTEVEL
{
	public delegate void voidApp42Response(App42Response response);
}
