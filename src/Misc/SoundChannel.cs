// A channel of sounds (music or effects): what it plays last, and whether it is paused.
public class SoundChannel
{
	public string sound;
	public SoundLayers layer;
	public float volume;
	public bool paused;

	public void pause()
	{
		paused = true;
	}

	public void playSound(SoundLayers layer, string sound, float volume)
	{
		this.layer = layer;
		this.sound = sound;
		this.volume = volume;
		// Playing a sound always clears an earlier pause.
		paused = false;
	}
}
