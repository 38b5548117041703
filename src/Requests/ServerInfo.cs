/*
 * Holds the server's version as major, minor and revision numbers, plus a serverDate, each read
 * from its Db field.
 */
using System;
using System.ComponentModel;
using Saga.Database;

[TypeConverter(typeof(JSONClassConverter<ServerInfo>))]
public class ServerInfo : DbBase
{
	[Db("major")]
	public int majorVersion { get; set; }

	[Db("minor")]
	public int minorVersion { get; set; }

	[Db("rev")]
	public int revision { get; set; }

	// unix milliseconds or an ISO date
	[Db("date")]
	public DateTime serverDate { get; set; }
}
