using System.Xml;

// The character on the event's slot (of the event's side) is the given one.
public class DialogConditionCharacter : IDialogCondition
{
	private string characterId;

	public override void Read(XmlElement element)
	{
		base.Read(element);
		characterId = element.GetAttribute("characterId");
	}

	public override bool evaluate()
	{
		DialogController controller = dialog.controller;
		// Matches the slot and side recorded by the last event; null slots are skipped, and no
		// slots list means no match.
		BattleSlotBase slot = controller.slots != null ? controller.slots.Find(x => x && x.Slot == controller.slot && x.Relation == controller.relation) : null;
		return evaluateValue(isCharacter(slot, characterId), expectedValue: true, op: op);
	}
}
