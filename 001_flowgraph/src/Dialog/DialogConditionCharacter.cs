public class DialogConditionCharacter : IDialogCondition
{
}
