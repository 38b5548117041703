public class DialogConditionTutorial : IDialogCondition
{
}
