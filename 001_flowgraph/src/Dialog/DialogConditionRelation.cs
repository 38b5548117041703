public class DialogConditionRelation : IDialogCondition
{
}
