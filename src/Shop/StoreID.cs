/// <summary>
/// Lists the stores a build can sell through, one member for each.
/// </summary>
public enum StoreID
{
	Google,
	Amazon,
	Samsung
}
