/*
 * Nests an empty DbBase result type in a SagaRequest subclass that adds nothing else.
 */
using Saga.Database;

public class RequestMapInfo : SagaRequest
{
	public class RequestMapInfoResult : DbBase
	{
	}
}
