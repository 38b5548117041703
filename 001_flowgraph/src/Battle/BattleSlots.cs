using System.Collections.Generic;

public class BattleSlots : List<BattleSlotBase>
{
	public BattleSlots() { }
	public BattleSlots Alive() { return default; }
	public BattleSlots AllNotEmpty() { return default; }
	public BattleSlotBase FindCaster(Relation casterRelation, bool anyIfNone) { return default; }
	public BattleSlotBase FindSelectedTarget(BattleSlotBase caster, bool anyIfNone) { return default; }
	public BattleSlotBase WithCharacterId(string characterId) { return default; }
	public BattleSlots WithRelation(Relation relation) { return default; }
}
