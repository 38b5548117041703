/*
 * True when the slots hold a unit with characterId; with no slots list it is false, and op
 * NotEqual inverts it.
 */
using System.Xml;

// The given character is on the battle's slots.
public class DialogConditionExists : IDialogCondition
{
	private string characterId;

	public override void Read(XmlElement element)
	{
		base.Read(element);
		characterId = element.GetAttribute("characterId");
	}

	public override bool evaluate()
	{
		return evaluateValue(dialog.controller.slots != null && dialog.controller.slots.WithCharacterId(characterId) != null, expectedValue: true, op: op);
	}
}
