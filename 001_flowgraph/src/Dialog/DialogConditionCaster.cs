public class DialogConditionCaster : IDialogCondition
{
}
