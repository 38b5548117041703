using Saga.Database;

public class RequestValidatePurchase : SagaRequest
{
	public class Data : DbBase
	{
		public bool Valid { get; set; }
		public int additionalGems { get; set; }
		public UnitInfo unit { get; set; }
	}
}
