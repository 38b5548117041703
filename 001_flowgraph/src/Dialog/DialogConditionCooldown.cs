public class DialogConditionCooldown : IDialogCondition
{
}
