/*
 * Holds the units answer as a UnitInfoList from "units", which the constructor creates empty.
 */
using System.ComponentModel;
using Saga.Database;

public class RequestPlayerUnits : SagaRequest
{
	[TypeConverter(typeof(JSONClassConverter<PlayerUnitsResult>))]
	public class PlayerUnitsResult : DbBase
	{
		public PlayerUnitsResult()
		{
			units = new UnitInfoList();
		}

		[Db("units")]
		public UnitInfoList units { get; set; }
	}
}
