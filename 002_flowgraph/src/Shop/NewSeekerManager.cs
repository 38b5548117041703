public class NewSeekerManager
{
	public static NewSeekerManager Instance { get; set; }
	public void AddSeekerIDs(string[] ids) { }
}
