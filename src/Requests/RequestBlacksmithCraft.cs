/*
 * Nests an empty DbBase Data type in a SagaRequest subclass that adds nothing else.
 */
using Saga.Database;

public class RequestBlacksmithCraft : SagaRequest
{
	public class Data : DbBase
	{
	}
}
