using System.Xml;

// The battle is of the given (sub) quest, as in the controller file.
public class DialogConditionQuest : IDialogCondition
{
	private string questId;

	public override void Read(XmlElement element)
	{
		base.Read(element);
		questId = element.GetAttribute("questId");
	}

	public override bool evaluate()
	{
		// Compared with the sub quest id, not the main one; false when there is no battle.
		return evaluateValue(BattleController.Instance && BattleController.Instance.battle != null && BattleController.Instance.battle.SubQuestId == questId, expectedValue: true, op: op);
	}
}
