using Saga.Database;

namespace Saga.Database.Entities
{
	public class PersistentActionList : DbTable<PersistentAction>
	{
		public PersistentActionList() { }
	}
}
