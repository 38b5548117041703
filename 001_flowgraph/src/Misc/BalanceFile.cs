using SimpleJSON;

public class BalanceFile
{
	public static BalanceFile Instance { get; set; }
	public void Save() { }
	public void Update(JSONArray data) { }
}
