public class DialogConditionLocation : IDialogCondition
{
}
