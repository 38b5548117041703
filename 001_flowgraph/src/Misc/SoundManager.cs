using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public SoundChannel music { get; set; }
	public SoundChannel sfx { get; set; }
	public static SoundManager sharedManager { get; set; }
}
