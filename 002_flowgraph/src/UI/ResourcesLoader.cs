using UnityEngine;

public static class ResourcesLoader
{
	public static T Load<T>(string path, ResourcesLoaderType type) where T : UnityEngine.Object { return default; }
}
