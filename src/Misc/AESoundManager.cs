using UnityEngine;

// Music and sound effects; made on first use and kept across level loads.
public class AESoundManager : MonoBehaviour
{
	static AESoundManager instance;

	public int music = -1;
	public bool musicLoop;
	public string sfx;

	public static AESoundManager Instance
	{
		get
		{
			// !instance is Unity's object check, so a destroyed manager is made again on next use.
			if (!instance)
			{
				GameObject go = new GameObject("AESoundManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<AESoundManager>();
			}
			return instance;
		}
	}

	/// <summary>
	/// This only records the request; music stays -1 until the first call.
	/// </summary>
	public void PlayMusic(int index, bool loop)
	{
		music = index;
		musicLoop = loop;
	}

	public void PlaySFX(string name, bool loop, float delay)
	{
		sfx = name;
	}
}
