/*
 * Compares TutorialManager's current step with the step attribute, which is NONE when missing or
 * unparsable.
 */
using System.Xml;

// The tutorial is at the given step.
public class DialogConditionTutorial : IDialogCondition
{
	private TutorialStep step;

	public override void Read(XmlElement element)
	{
		base.Read(element);
		step = readEnum(element, "step", TutorialStep.NONE);
	}

	public override bool evaluate()
	{
		return evaluateValue(TutorialManager.Instance.CurrentStep == step, expectedValue: true, op: op);
	}
}
