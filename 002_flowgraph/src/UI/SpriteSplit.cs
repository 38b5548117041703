using UnityEngine;

public class SpriteSplit
{
	public SpriteSplit() { }
	public Sprite a;
	public Sprite rgb;
}
