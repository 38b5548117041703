using UnityEngine;

public class AETopMenuGems : MonoBehaviour
{
	public static AETopMenuGems self { get; set; }
	public int Gems { get; set; }
	public void UpdateGems(int gems, bool animated) { }
}
