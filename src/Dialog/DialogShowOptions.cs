/// <summary>
/// Options for showing a dialog: none, or pause.
/// </summary>
public enum DialogShowOptions { None, Pause }
