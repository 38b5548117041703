// A unit's stats relative to their full value: HP 1 is full health, 0 is dead.
public class BattleStats
{
	/// <summary>
	/// A fraction of full: at 0.5 the unit has half its health.
	/// </summary>
	public float HP { get; set; }
}
