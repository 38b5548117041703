// Namespaces that files import without using a type from them.
namespace Saga.Database.Utils
{
	/// <summary>
	/// This type is empty; it gives the namespace a member, so imports of it compile.
	/// </summary>
	internal static class NamespaceAnchor { }
}
