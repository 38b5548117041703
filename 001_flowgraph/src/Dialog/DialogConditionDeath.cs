public class DialogConditionDeath : IDialogCondition
{
}
