using System;

namespace Saga.Database.Entities
{
	public class PersistentAction : Saga.Database.Entities.Action
	{
	}
}
