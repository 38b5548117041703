public class DialogConditionTarget : IDialogCondition
{
}
