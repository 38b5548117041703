using System.Xml;

// The health of the given character (else the event's target, else the caster) compared with the value (default: at most).
public class DialogConditionHealth : IDialogCondition
{
	private string characterId;
	private float value;

	public override void Read(XmlElement element)
	{
		base.Read(element);
		// This replaces the base default of Equal, so value 50 alone means HP at most 50.
		op = readOperator(element, DialogConditionOperator.LessOrEqual, attributeName: "op");
		characterId = element.GetAttribute("characterId");
		value = Saga.Utils.Convert.toFloat(element.GetAttribute("value"), 0.0f);
	}

	public override bool evaluate()
	{
		// The target is used over the caster when both are set.
		return hasHealth(slotOf(characterId, dialog.controller.target ? dialog.controller.target : dialog.controller.caster));
	}

	private bool hasHealth(BattleSlotBase slot)
	{
		return slot && slot.statsRel != null && evaluateValue(slot.statsRel.HP, value, op);
	}
}
