/*
 * A table of item ids with counts, converted through JSONTableConverter.
 */
using System.ComponentModel;
using Saga.Database;

[TypeConverter(typeof(JSONTableConverter<ItemIDCountList, ItemIDCount>))]
public class ItemIDCountList : DbTable<ItemIDCount>
{
}
