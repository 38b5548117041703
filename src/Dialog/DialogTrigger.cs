/// <summary>
/// The event kinds a dialog can react to, from battle start to skip.
/// </summary>
public enum DialogTrigger { Start, Crit, Blocked, Evaded, Charge, CantCastOnSelected, Use, Select, Deselect, Cast, Turn, PopUp, Finished, Swap, Death, Skip }
