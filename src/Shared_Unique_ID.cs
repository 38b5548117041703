/*
 * Database row pairing a shared ID with a unique ID, read from the "cid" and "uid" columns, with
 * JSON converters for the row and its table.
 */
using System.ComponentModel;
using Saga;
using Saga.Database;
using Saga.Common;

//--------------------------------------
//DB
//--------------------------------------
[TypeConverter(typeof(JSONTableConverter<Shared_Unique_IDList, Shared_Unique_ID>))]
public class Shared_Unique_IDList : DbTable<Shared_Unique_ID> {}

[TypeConverter(typeof(JSONClassConverter<Shared_Unique_ID>))]
public class Shared_Unique_ID : DbBase
{
    [Db("cid")]
	public string sharedID { get; set; }
	
    [Db("uid")]
	public string uniqueID { get; set; }
}
