/*
 * True when the controller's caster holds a unit whose UnitID equals characterId; op NotEqual
 * inverts it.
 */
using System.Xml;

// The event's caster is the given character.
public class DialogConditionCaster : IDialogCondition
{
	private string characterId;

	public override void Read(XmlElement element)
	{
		base.Read(element);
		characterId = element.GetAttribute("characterId");
	}

	public override bool evaluate()
	{
		return evaluateValue(isCharacter(dialog.controller.caster, characterId), expectedValue: true, op: op);
	}
}
