/*
 * Nests an empty DbBase result type, and a DbTable list of those results, in a SagaRequest
 * subclass.
 */
using Saga.Database;

public class RequestExploreDungeonQuestConfirm : SagaRequest
{
	public class RequestExploreDungeonQuestConfirmResult : DbBase
	{
	}
	public class RequestExploreDungeonQuestConfirmResultList : DbTable<RequestExploreDungeonQuestConfirm.RequestExploreDungeonQuestConfirmResult>
	{
	}
}
