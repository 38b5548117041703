// Runs the actions of the battle; knows the unit about to act.
public class BattleHandler
{
	/// <summary>
	/// Not set here; it stays null until assigned from outside this class.
	/// </summary>
	public static BattleHandler Instance { get; set; }

	public BattleSlotBase caster;

	public void callCasterSelected(BattleSlotBase slot)
	{
		caster = slot;
	}
}
