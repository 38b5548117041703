using System.Collections.Generic;
using UnityEngine;

// Spawns components on child objects of its own and clears them again.
public class UISpawner : MonoBehaviour
{
	List<Component> spawned = new List<Component>();

	public void clear()
	{
		foreach (Component c in spawned)
		{
			// Skips components already destroyed elsewhere.
			if (c != null)
				Destroy(c.gameObject);
		}
		spawned.Clear();
	}

	public T spawn<T>(bool activate) where T : Component
	{
		// Names are numbered by count, e.g. Image0, Image1.
		GameObject go = new GameObject(typeof(T).Name + spawned.Count);
		// Set before AddComponent, so an inactive spawn runs no Awake until activated.
		go.SetActive(activate);
		go.transform.parent = transform;
		T component = go.AddComponent<T>();
		spawned.Add(component);
		return component;
	}
}
