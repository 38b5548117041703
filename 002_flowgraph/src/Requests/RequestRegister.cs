using Saga.Database;

public class RequestRegister : SagaRequest
{
	public class RegisterResult : DbBase
	{
		public string PlayerId { get; set; }
		public string UserId { get; set; }
		public string UserName { get; set; }
	}
}
