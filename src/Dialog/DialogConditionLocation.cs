using System.Xml;

// The battle is in the given location (its main quest).
public class DialogConditionLocation : IDialogCondition
{
	private string locationId;

	public override void Read(XmlElement element)
	{
		base.Read(element);
		locationId = element.GetAttribute("locationId");
	}

	public override bool evaluate()
	{
		// False when no battle runs; the location is compared exactly with the main quest id.
		return evaluateValue(BattleController.Instance && BattleController.Instance.battle != null && BattleController.Instance.battle.MainQuestId == locationId, expectedValue: true, op: op);
	}
}
