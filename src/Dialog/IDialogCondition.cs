/*
 * Base for dialog conditions: Read sets op from the op attribute, with Equal when it is missing,
 * and each subclass's evaluate compares its value through evaluateValue. The bool overload only
 * tells NotEqual apart and treats every other operator as Equal, while the float overload applies
 * all six. slotOf and isCharacter look up characters on the controller's battle slots.
 */
using System;
using System.Xml;

public abstract class IDialogCondition
{
	public Dialog dialog { get; set; }

	protected DialogConditionOperator op;

	public virtual void Read(XmlElement element)
	{
		op = readOperator(element, DialogConditionOperator.Equal, attributeName: "op");
	}

	public abstract bool evaluate();

	public static bool evaluateValue(bool value, bool expectedValue, DialogConditionOperator op)
	{
		// Example: value false and expected true gives true for NotEqual and false for any other
		// op.
		return op == DialogConditionOperator.NotEqual ? value != expectedValue : value == expectedValue;
	}

	public static bool evaluateValue(float value, float expectedValue, DialogConditionOperator op)
	{
		switch(op)
		{
			case DialogConditionOperator.NotEqual: return value != expectedValue;
			case DialogConditionOperator.Less: return value < expectedValue;
			case DialogConditionOperator.LessOrEqual: return value <= expectedValue;
			case DialogConditionOperator.Greater: return value > expectedValue;
			case DialogConditionOperator.GreaterOrEqual: return value >= expectedValue;
			default: return value == expectedValue;
		}
	}

	public static DialogConditionOperator readOperator(XmlElement element, DialogConditionOperator defaultValue, string attributeName = "op")
	{
		return readEnum(element, attributeName, defaultValue);
	}

	protected static T readEnum<T>(XmlElement element, string attributeName, T defaultValue) where T : struct
	{
		T result;
		// GetAttribute returns an empty string for a missing attribute, which TryParse rejects, so
		// the default is used; the parse ignores case.
		return Enum.TryParse(element.GetAttribute(attributeName), true, out result) ? result : defaultValue;
	}

	// The character of the given id on the battle's slots, else the given one of the event.
	protected BattleSlotBase slotOf(string characterId, BattleSlotBase eventSlot)
	{
		if(string.IsNullOrEmpty(characterId))
		{
			return eventSlot;
		}
		return dialog.controller.slots != null ? dialog.controller.slots.WithCharacterId(characterId) : null;
	}

	protected static bool isCharacter(BattleSlotBase slot, string characterId)
	{
		return slot && slot.Entity != null && slot.Entity.UnitID == characterId;
	}
}
