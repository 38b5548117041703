using System.ComponentModel;

namespace Saga.Database.Entities
{
	// An action that stays on a unit after the battle (kept by the server).
	[TypeConverter(typeof(JSONClassConverter<PersistentAction>))]
	public class PersistentAction : Saga.Database.Entities.Action
	{
	}
}
