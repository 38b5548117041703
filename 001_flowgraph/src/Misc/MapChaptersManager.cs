public class MapChaptersManager
{
	public object Data { get; set; }
	public static MapChaptersManager Instance { get; set; }
}
