/// <summary>
/// Holds the player's settings; music starts on until code turns it off.
/// </summary>
public class PlayerSettings
{
	public bool musicOn = true;
}
