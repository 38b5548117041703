using UnityEngine;

public class SpriteManager : MonoBehaviour
{
	public static SpriteManager findManagerByNameOrAdd(string name) { return default; }
	public void findSpriteAndMaskByName(string name, out Sprite rgb, out Sprite a) { rgb = null; a = null; }
	public Sprite findSpriteByName(string name) { return default; }
}
