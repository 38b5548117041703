public class SoundChannel
{
	public void pause() { }
	public void playSound(SoundLayers layer, string sound, float volume) { }
}
