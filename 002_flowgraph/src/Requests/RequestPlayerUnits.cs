using Saga.Database;

public class RequestPlayerUnits : SagaRequest
{
	public class PlayerUnitsResult : DbBase
	{
		public UnitInfoList units { get; set; }
	}
}
