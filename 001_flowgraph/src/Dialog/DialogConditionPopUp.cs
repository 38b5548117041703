public class DialogConditionPopUp : IDialogCondition
{
}
