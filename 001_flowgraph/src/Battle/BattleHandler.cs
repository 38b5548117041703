public class BattleHandler
{
	public static BattleHandler Instance { get; set; }
	public void callCasterSelected(BattleSlotBase slot) { }
}
