/*
 * Reads characterId from the XML element. A missing slot counts as not dead, and op NotEqual
 * inverts the result.
 */
using System.Xml;

// The given character (else the event's target) is dead.
public class DialogConditionDeath : IDialogCondition
{
	private string characterId;

	public override void Read(XmlElement element)
	{
		base.Read(element);
		characterId = element.GetAttribute("characterId");
	}

	public override bool evaluate()
	{
		return evaluateValue(isDead(slotOf(characterId, dialog.controller.target)), expectedValue: true, op: op);
	}

	private static bool isDead(BattleSlotBase slot)
	{
		return slot && !slot.Alive;
	}
}
