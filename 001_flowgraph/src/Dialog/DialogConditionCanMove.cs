public class DialogConditionCanMove : IDialogCondition
{
}
