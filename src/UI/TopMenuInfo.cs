// What the top menu shows of the player.
public class TopMenuInfo
{
	/// <summary>
	/// Defaults to 0 when not assigned.
	/// </summary>
	public int level;
}
