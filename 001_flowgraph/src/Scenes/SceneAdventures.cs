using UnityEngine;

public class SceneAdventures : MonoBehaviour
{
	public ReceiveCharAnim CharAnim { get; set; }
	public static SceneAdventures self { get; set; }
}
