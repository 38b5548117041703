public class DialogConditionExists : IDialogCondition
{
}
