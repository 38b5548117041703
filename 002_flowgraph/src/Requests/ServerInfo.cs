using System;
using Saga.Database;

public class ServerInfo : DbBase
{
	public int majorVersion { get; set; }
	public int minorVersion { get; set; }
	public int revision { get; set; }
	public DateTime serverDate { get; set; }
}
