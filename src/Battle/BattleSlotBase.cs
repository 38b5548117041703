using System.Collections.Generic;
using UnityEngine;
using Saga.Common;

// A place of the battle and the unit in it.
public class BattleSlotBase : MonoBehaviour
{
	public UnitInfo Entity { get; set; }
	public Relation Relation { get; private set; }
	public Slots Slot { get; private set; }
	public SkillInfo ActiveSkill { get; set; }
	/// <summary>
	/// Starts at full health (HP 1) until other stats are set.
	/// </summary>
	public BattleStats statsRel { get; set; } = new BattleStats { HP = 1f };
	public List<BattleEffect> effects { get; private set; } = new List<BattleEffect>();
	public bool Alive { get; set; }

	public int kills;
	// Turns until the skill can be cast again.
	public int cooldown;
	// Chosen by the player (as caster, or as target of the caster's skill).
	public bool Selected;
	public bool IsCharged;
	public bool CanApplyCharge;

	/// <summary>
	/// Marks the slot alive and takes the unit's skill; unit must not be null.
	/// </summary>
	public void init(UnitInfo unit, Relation relation, Slots slot)
	{
		Entity = unit;
		Relation = relation;
		Slot = slot;
		ActiveSkill = unit.Skill;
		Alive = true;
	}

	public void decreaseCooldown()
	{
		// Never goes below 0, which FindCaster reads as ready.
		if (cooldown > 0)
			cooldown--;
	}
}
