// Stand-in for the Unity engine (UnityEngine: Sprite, Renderer, SpriteRenderer, Camera, CanvasGroup, Collider2D, BoxCollider2D,
// TextAsset, ScriptableObject): plain state, nothing is drawn; not Unity's code.
namespace UnityEngine
{
	public sealed class Sprite : Object
	{
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = Color.white;
		public Sprite sprite { get; set; }
	}

	// Orthographic: orthographicSize is half the height of the view in world units, centred on the camera's position.
	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;

		/// <summary>
		/// Ignores the camera's rotation, unlike Unity.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unitsPerPixel = 2f * orthographicSize / Screen.height;
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x - Screen.width * 0.5f) * unitsPerPixel, centre.y + (position.y - Screen.height * 0.5f) * unitsPerPixel, centre.z + position.z);
		}
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
	}

	public class Collider2D : Behaviour
	{
		public Vector2 offset { get; set; }
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = Vector2.one;
	}

	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new()
		{
			return new T();
		}
	}
}
