using UnityEngine;

// The adventures scene's root, kept across the chambers: the animation of a received unit.
public class SceneAdventures : MonoBehaviour
{
	public static SceneAdventures self;

	public ReceiveCharAnim CharAnim;

	void Awake()
	{
		self = this;
		// Kept across level loads; self is cleared only when the object is destroyed.
		DontDestroyOnLoad(gameObject);
	}

	void OnDestroy()
	{
		self = null;
	}
}
