/*
 * A table of PersistentAction entries that converts from and to a JSON array.
 */
using System.ComponentModel;

namespace Saga.Database.Entities
{
	[TypeConverter(typeof(JSONTableConverter<PersistentActionList, PersistentAction>))]
	public class PersistentActionList : DbTable<PersistentAction>
	{
		public PersistentActionList()
		{
		}
	}
}
