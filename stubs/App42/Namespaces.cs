// Stands in for App42 SDK namespaces that the game imports without using a type from them
// (RunCode.cs): each only has to exist.
namespace com.shephertz.app42.paas.sdk.csharp.user
{
	internal static class UserNamespace
	{
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.avatar
{
	internal static class AvatarNamespace
	{
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.upload
{
	internal static class UploadNamespace
	{
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.review
{
	internal static class ReviewNamespace
	{
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.shoppingcart
{
	internal static class ShoppingCartNamespace
	{
	}
}
