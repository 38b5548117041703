using System.Collections.Generic;
using UnityEngine;
using Saga.Common;

public class BattleSlotBase : MonoBehaviour
{
	public List<BattleEffect> effects { get; set; }
	public int kills { get; set; }
	public BattleStats statsRel { get; set; }
	public SkillInfo ActiveSkill { get; set; }
	public bool Alive { get; set; }
	public bool CanApplyCharge { get; set; }
	public UnitInfo Entity { get; set; }
	public bool IsCharged { get; set; }
	public Relation Relation { get; set; }
	public Slots Slot { get; set; }
	public void decreaseCooldown() { }
}
