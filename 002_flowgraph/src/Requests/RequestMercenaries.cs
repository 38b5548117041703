using Saga.Database;

public class RequestMercenaries : SagaRequest
{
	public class RequestMercenariesResult : DbBase
	{
		public MercenaryInfoList mercenaries { get; set; }
		public long timeLeft { get; set; }
	}
}
