/*
 * A table of MercenaryInfo entries, converted from and to a JSON array.
 */
using System.ComponentModel;
using Saga.Database;

[TypeConverter(typeof(JSONTableConverter<MercenaryInfoList, MercenaryInfo>))]
public class MercenaryInfoList : DbTable<MercenaryInfo>
{
}
