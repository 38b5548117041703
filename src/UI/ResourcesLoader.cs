// Loads a resource by name from the folder of its kind.
public static class ResourcesLoader
{
	public static T Load<T>(string path, ResourcesLoaderType type) where T : UnityEngine.Object
	{
		// For example ThumbCharacters and "hero" load "ThumbCharacters/hero".
		return UnityEngine.Resources.Load<T>(type + "/" + path);
	}
}
