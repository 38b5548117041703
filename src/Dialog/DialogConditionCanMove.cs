using System.Xml;

// The given character (else the caster) can act now: alive, its skill ready and its side has the turn.
public class DialogConditionCanMove : IDialogCondition
{
	private string characterId;

	public override void Read(XmlElement element)
	{
		base.Read(element);
		characterId = element.GetAttribute("characterId");
	}

	public override bool evaluate()
	{
		return evaluateValue(canMove(slotOf(characterId, dialog.controller.caster)), expectedValue: true, op: op);
	}

	private static bool canMove(BattleSlotBase slot)
	{
		// Needs a running BattleController; the slot's side must equal the current turn, and the
		// cooldown must be exactly zero.
		return slot && slot.Alive && slot.cooldown == 0 && BattleController.Instance && BattleController.Instance.Turn == slot.Relation;
	}
}
