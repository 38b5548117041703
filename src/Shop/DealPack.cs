using System;
using System.ComponentModel;
using Saga.Database;

/// <summary>
/// Read from JSON through the converter for this type, not GemsPack's.
/// </summary>
[TypeConverter(typeof(JSONClassConverter<DealPack>))]
public class DealPack : GemsPack
{
	[Db("own")]
	public bool own { get; set; }

	[Db("days")]
	public int daysPast { get; set; }

	// Milliseconds until the deal can be picked again, and the wait one purchase starts.
	[Db("next")]
	public long timeNext { get; set; }

	[Db("once")]
	public long timeOnce { get; set; }

	public DateTime lastDatePick { get; set; }
}
