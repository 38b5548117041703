using UnityEngine;

// A named set of sprites: the sprites registered in Resources under "<name of the manager>/<sprite name>".
public class SpriteManager : MonoBehaviour
{
	public static SpriteManager findManagerByNameOrAdd(string name)
	{
		// Reuses the scene object of that name if it has a SpriteManager, otherwise makes a new
		// one.
		GameObject go = GameObject.Find(name);
		SpriteManager manager = go ? go.GetComponent<SpriteManager>() : null;
		return manager ? manager : new GameObject(name).AddComponent<SpriteManager>();
	}

	public Sprite findSpriteByName(string name)
	{
		// The object's name is the folder: manager "Icons" and sprite "x" load "Icons/x".
		return Resources.Load<Sprite>(gameObject.name + "/" + name);
	}

	// A sprite kept as its colour part ("name") and its alpha mask ("name_a").
	public void findSpriteAndMaskByName(string name, out Sprite rgb, out Sprite a)
	{
		rgb = findSpriteByName(name);
		a = findSpriteByName(name + "_a");
	}
}
