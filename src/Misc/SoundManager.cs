using UnityEngine;

// The battle's sounds: a music channel and an effects channel.
public class SoundManager : MonoBehaviour
{
	public static SoundManager sharedManager { get; private set; }

	public SoundChannel music { get; private set; }
	public SoundChannel sfx { get; private set; }

	void Awake()
	{
		// The last SoundManager to wake becomes sharedManager, with fresh channels.
		sharedManager = this;
		music = new SoundChannel();
		sfx = new SoundChannel();
	}
}
