/*
 * Compares the controller's slot with the slot attribute, which is parsed ignoring case and is
 * Invalid when it cannot be parsed.
 */
using System.Xml;
using Saga.Common;

// The event's slot is the given one.
public class DialogConditionSlot : IDialogCondition
{
	private Slots slot;

	public override void Read(XmlElement element)
	{
		base.Read(element);
		slot = readEnum(element, "slot", Slots.Invalid);
	}

	public override bool evaluate()
	{
		return evaluateValue(dialog.controller.slot == slot, expectedValue: true, op: op);
	}
}
