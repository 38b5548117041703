using System.Xml;

public abstract class IDialogCondition
{
	public Dialog dialog { get; set; }
	public void Read(XmlElement element) { }
	public bool evaluate() { return default; }
	public static bool evaluateValue(bool value, bool expectedValue, DialogConditionOperator op) { return default; }
	public static DialogConditionOperator readOperator(XmlElement element, DialogConditionOperator defaultValue, string attributeName) { return default; }
}
