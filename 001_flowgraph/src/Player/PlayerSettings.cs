public class PlayerSettings
{
	public bool musicOn { get; set; }
}
