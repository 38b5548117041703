/*
 * Nests an empty DbBase result type in a SagaRequest subclass that adds nothing else.
 */
using Saga.Database;

public class RequestPlayerInventory : SagaRequest
{
	public class PlayerInventoryResult : DbBase
	{
	}
}
