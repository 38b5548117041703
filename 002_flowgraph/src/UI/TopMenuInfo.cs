public class TopMenuInfo
{
	public int level { get; set; }
}
