public class ItemIDCount
{
	public ItemIDCount(string id, int count, bool flag) { }
	public string id { get; set; }
}
