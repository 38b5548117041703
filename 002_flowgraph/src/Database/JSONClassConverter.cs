namespace Saga.Database
{
	public class JSONClassConverter<T> : System.ComponentModel.TypeConverter
	{
	}
}
