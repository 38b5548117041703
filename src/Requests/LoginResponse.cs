/*
 * Holds the login answer, each property read from the JSON field its Db attribute names.
 */
using System.ComponentModel;
using Saga.Database;

[TypeConverter(typeof(JSONClassConverter<LoginResponse>))]
public class LoginResponse : DbBase
{
	[Db("pid")]
	public string playerID { get; set; }

	[Db("name")]
	public string Name { get; set; }

	[Db("new")]
	public bool IsNewPlayer { get; set; }

	[Db("dup")]
	public string deviceUserPrefs { get; set; }
}
