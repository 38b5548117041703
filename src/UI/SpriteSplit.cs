using UnityEngine;

// A sprite kept as its colour part and its alpha mask.
public class SpriteSplit
{
	/// <summary>
	/// Both fields stay null until assigned.
	/// </summary>
	public Sprite rgb;
	public Sprite a;
}
