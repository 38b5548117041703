public class DialogConditionQuest : IDialogCondition
{
}
