/*
 * A table of UnitInfo entries, converted from and to a JSON array.
 */
using System.ComponentModel;
using Saga.Database;

[TypeConverter(typeof(JSONTableConverter<UnitInfoList, UnitInfo>))]
public class UnitInfoList : DbTable<UnitInfo>
{
}
