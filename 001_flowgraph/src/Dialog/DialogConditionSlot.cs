public class DialogConditionSlot : IDialogCondition
{
}
