/*
 * A table of UnitInfo monsters, converted through JSONTableConverter.
 */
using System.ComponentModel;
using Saga.Database;

[TypeConverter(typeof(JSONTableConverter<MonsterInfoList, UnitInfo>))]
public class MonsterInfoList : DbTable<UnitInfo>
{
	public MonsterInfoList()
	{
	}
}
