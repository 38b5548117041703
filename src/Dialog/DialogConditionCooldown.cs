using System.Xml;

// The turns until the skill of the given character (else the caster) is ready, compared with the value (default: equal).
public class DialogConditionCooldown : IDialogCondition
{
	private string characterId;
	private float value;

	public override void Read(XmlElement element)
	{
		base.Read(element);
		characterId = element.GetAttribute("characterId");
		value = Saga.Utils.Convert.toFloat(element.GetAttribute("value"), 0.0f);
	}

	public override bool evaluate()
	{
		BattleSlotBase slot = slotOf(characterId, dialog.controller.caster);
		// A missing slot gives false for every operator, even NotEqual; the comparison runs only
		// on a found slot.
		return slot && evaluateValue(slot.cooldown, value, op);
	}
}
