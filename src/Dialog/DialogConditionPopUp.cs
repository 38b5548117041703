using System.Xml;

// The pop-up of the event is the given one (and, when given, was closed or opened).
public class DialogConditionPopUp : IDialogCondition
{
	private string popUpId;
	private bool anyState;
	private bool closed;

	public override void Read(XmlElement element)
	{
		base.Read(element);
		popUpId = element.GetAttribute("popUpId");
		// Without a closed attribute any state matches; with it, the event's closed flag must
		// equal the attribute.
		anyState = !element.HasAttribute("closed");
		closed = Saga.Utils.Convert.toBool(element.GetAttribute("closed"), false);
	}

	public override bool evaluate()
	{
		DialogController controller = dialog.controller;
		bool shown = controller.stringValue == popUpId && (anyState || controller.boolValue == closed);
		return evaluateValue(shown, expectedValue: true, op: op);
	}
}
