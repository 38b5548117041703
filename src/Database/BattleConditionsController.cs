namespace Saga.Common.AI
{
	// Charges the living units whose skill's condition holds when that condition is checked.
	public class BattleConditionsController
	{
		readonly BattleSlots slots;

		public BattleConditionsController(BattleSlots slots)
		{
			this.slots = slots;
		}

		// The unit's health is at or below its skill's condition value.
		public void checkOnHealth()
		{
			charge(ActionConditionTrigger.ON_HEALTH, (unit, living) => unit.statsRel.HP <= unit.ActiveSkill.ConditionValue);
		}

		// Another living unit of its side is there.
		public void checkOnFriendlies()
		{
			// More than one because the unit itself is counted among its own side.
			charge(ActionConditionTrigger.ON_START_WITH_FRIENDLY_TARGET, (unit, living) => living.WithRelation(unit.Relation).Count > 1);
		}

		// A living unit of the other side is there.
		public void checkOnEnemies()
		{
			// Every living unit not of its side counts as an enemy.
			charge(ActionConditionTrigger.ON_START_WITH_ENEMY_TARGET, (unit, living) => living.Count > living.WithRelation(unit.Relation).Count);
		}

		void charge(ActionConditionTrigger trigger, System.Func<BattleSlotBase, BattleSlots, bool> holds)
		{
			BattleSlots living = slots.AllNotEmpty().Alive();
			foreach (BattleSlotBase unit in living)
			{
				// Only ever sets the flag; a unit charged earlier stays charged when its condition
				// later fails.
				if (unit.ActiveSkill != null && unit.ActiveSkill.Condition == trigger && holds(unit, living))
					unit.IsCharged = true;
			}
		}
	}
}
