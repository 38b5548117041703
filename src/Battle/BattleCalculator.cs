using UnityEngine;
using Saga.Common;

public class BattleCalculator
{
	// A slot out of battle, on the player's side, holding the unit at full stats (for the screens that show them).
	public BattleSlotBase calcStatsSingle(UnitInfo unit)
	{
		// A new scene object named after the unit, with no parent; it remains until destroyed.
		BattleSlotBase slot = new GameObject(unit.UnitID).AddComponent<BattleSlotBase>();
		slot.init(unit, Relation.FRIENDLY, Slots.Slot1);
		return slot;
	}
}
