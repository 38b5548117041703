using System.ComponentModel;
using Saga.Database;

[TypeConverter(typeof(JSONTableConverter<MonsterInfoList, MonsterInfo>))]
public class MonsterInfoList : DbTable<MonsterInfo>
{
	public MonsterInfoList()
	{
	}
}
