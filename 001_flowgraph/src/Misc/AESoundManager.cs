using UnityEngine;

public class AESoundManager : MonoBehaviour
{
	public static AESoundManager Instance { get; set; }
	public void PlayMusic(int index, bool loop) { }
	public void PlaySFX(string name, bool loop, float delay) { }
}
