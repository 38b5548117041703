using Saga.Database;

public class LoginResponse : DbBase
{
	public bool IsNewPlayer { get; set; }
	public string Name { get; set; }
	public string deviceUserPrefs { get; set; }
	public string playerID { get; set; }
}
