// Stand-in for 2D Toolkit (tk2dSlicedSprite, tk2dUIItem, tk2dUIManager): small components; nothing is drawn and no
// input is read (the host raises clicks with tk2dUIItem.SimulateClick); not 2D Toolkit's code.
using System;
using UnityEngine;

public class tk2dSlicedSprite : MonoBehaviour
{
	public Vector2 dimensions { get; set; }
}

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;

	// Host API: a click on the item.
	public void SimulateClick()
	{
		OnClick?.Invoke();
	}
}

public class tk2dUIManager : MonoBehaviour
{
	static tk2dUIManager instance;

	public bool InputEnabled { get; set; } = true;

	// Made on first use, on its own object kept across level loads.
	public static tk2dUIManager Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("tk2dUIManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<tk2dUIManager>();
			}
			return instance;
		}
	}

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}
}
