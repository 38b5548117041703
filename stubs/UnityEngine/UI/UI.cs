// Stand-in for Unity's UI (UnityEngine.UI: Graphic, Text, Image, Selectable; UnityEngine.EventSystems only exists):
// plain state, nothing is drawn; not Unity's code.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable { get; set; } = true;
	}
}

namespace UnityEngine.EventSystems
{
	// The game only imports this namespace.
	internal static class Placeholder
	{
	}
}
