/*
 * A player's id and level, read and written as a JSON object.
 */
using System.ComponentModel;

namespace Saga.Database.Entities
{
	[TypeConverter(typeof(JSONClassConverter<Player>))]
	public class Player : DbBase
	{
		[Db("pid")]
		public string Id { get; set; }

		[Db("lvl")]
		public int Level { get; set; }
	}
}
