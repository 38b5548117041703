/// <summary>
/// How often a dialog may be shown: never, once or always.
/// </summary>
public enum DialogRepeatCount { Never, Once, Always }
