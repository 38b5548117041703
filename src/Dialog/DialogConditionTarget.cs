/*
 * True when the controller's target holds a unit whose UnitID equals characterId; op NotEqual
 * inverts it.
 */
using System.Xml;

// The event's target is the given character.
public class DialogConditionTarget : IDialogCondition
{
	private string characterId;

	public override void Read(XmlElement element)
	{
		base.Read(element);
		characterId = element.GetAttribute("characterId");
	}

	public override bool evaluate()
	{
		return evaluateValue(isCharacter(dialog.controller.target, characterId), expectedValue: true, op: op);
	}
}
