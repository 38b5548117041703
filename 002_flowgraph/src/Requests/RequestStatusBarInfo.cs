using Saga.Database;

public class RequestStatusBarInfo : SagaRequest
{
	public class RequestStatusBarInfoResult : DbBase
	{
		public bool HasInfiniteStamina { get; set; }
	}
}
