using SimpleJSON;

namespace Saga.Database
{
	public class DbBase
	{
		public DbBase() { }
		public JSONClass ToJSON { get; set; }
	}
}
