namespace Saga.Database
{
	public class JSONTableConverter<TList, TItem> : System.ComponentModel.TypeConverter
	{
	}
}
