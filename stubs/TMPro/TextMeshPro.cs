// Stand-in for TextMesh Pro (TMPro.TextMeshPro, TMPro.TextMeshProUGUI): text components holding their text and colour;
// nothing is drawn; not TextMesh Pro's code.
using UnityEngine;

namespace TMPro
{
	// A world-space text: like TextMesh Pro's, it comes with a Renderer.
	[RequireComponent(typeof(Renderer))]
	public class TextMeshPro : MonoBehaviour
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}

	public class TextMeshProUGUI : MonoBehaviour
	{
		public string text { get; set; } = "";
	}
}
