using System.Xml;

// The event's relation (side) is the given one.
public class DialogConditionRelation : IDialogCondition
{
	private Relation relation;

	public override void Read(XmlElement element)
	{
		base.Read(element);
		// A missing or unknown relation reads as None, which matches events that clear the side.
		relation = readEnum(element, "relation", Relation.None);
	}

	public override bool evaluate()
	{
		return evaluateValue(dialog.controller.relation == relation, expectedValue: true, op: op);
	}
}
