// The map's chapters, as the server and the user prefs give them.
public class MapChaptersManager
{
	static MapChaptersManager instance;

	public object Data { get; set; }

	public static MapChaptersManager Instance
	{
		get
		{
			// Made on first use. Data stays null until something sets it.
			if (instance == null)
			{
				instance = new MapChaptersManager();
			}
			return instance;
		}
	}
}
