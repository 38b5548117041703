public class BattleCalculator
{
	public BattleSlotBase calcStatsSingle(UnitInfo unit) { return default; }
}
