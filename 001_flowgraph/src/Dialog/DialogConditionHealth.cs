public class DialogConditionHealth : IDialogCondition
{
}
