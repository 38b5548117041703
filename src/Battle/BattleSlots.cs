using System;
using System.Collections.Generic;
using Saga.Common;

// Slots of the battle; each query answers a new list.
public class BattleSlots : List<BattleSlotBase>
{
	public BattleSlots()
	{
	}

	/// <summary>
	/// Private so that only the queries build these; each result is a list of its own.
	/// </summary>
	BattleSlots(IEnumerable<BattleSlotBase> slots) : base(slots)
	{
	}

	internal BattleSlots Where(Predicate<BattleSlotBase> match)
	{
		return new BattleSlots(FindAll(match));
	}

	public BattleSlots Alive()
	{
		return Where(s => s.Alive);
	}

	public BattleSlots AllNotEmpty()
	{
		// s && uses Unity's bool test, so destroyed slots are skipped as well as null ones.
		return Where(s => s && s.Entity != null);
	}

	public BattleSlots WithRelation(Relation relation)
	{
		return Where(s => s.Relation == relation);
	}

	public BattleSlotBase WithCharacterId(string characterId)
	{
		return Find(s => s && s.Entity != null && s.Entity.UnitID == characterId);
	}

	// The ready unit of the relation that the player selected, else (anyIfNone) its first ready unit.
	public BattleSlotBase FindCaster(Relation casterRelation, bool anyIfNone)
	{
		// Only units at cooldown 0 can cast; null when none is selected and anyIfNone is false.
		return selectedOrFirst(WithRelation(casterRelation).Where(s => s.cooldown == 0), anyIfNone);
	}

	// The caster itself for a skill on self; else the selected living unit of the side the skill aims at, else (anyIfNone) its first.
	public BattleSlotBase FindSelectedTarget(BattleSlotBase caster, bool anyIfNone)
	{
		// A caster with no skill or no action aims at the enemy.
		SkillEffects effect = caster.ActiveSkill != null && caster.ActiveSkill.Action != null ? caster.ActiveSkill.Action.Effect : SkillEffects.ENEMY;
		if (effect == SkillEffects.SELF)
			return caster;

		bool friendly = effect == SkillEffects.TEAM;
		// Same side as the caster when friendly, the other side otherwise; the caster itself never
		// counts.
		return selectedOrFirst(AllNotEmpty().Alive().Where(s => s != caster && (s.Relation == caster.Relation) == friendly), anyIfNone);
	}

	static BattleSlotBase selectedOrFirst(BattleSlots slots, bool anyIfNone)
	{
		BattleSlotBase selected = slots.Find(s => s.Selected);
		// "First" is list order, the order in which slots were added.
		if (selected == null && anyIfNone && slots.Count > 0)
			selected = slots[0];
		return selected;
	}
}
