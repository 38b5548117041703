/// <summary>
/// Comparison operators that conditions read from their op attribute.
/// </summary>
public enum DialogConditionOperator { Equal, NotEqual, Less, LessOrEqual, Greater, GreaterOrEqual }
