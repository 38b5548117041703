/*
 * A table of stat and value entries, converted from and to a JSON array. setStatValue changes the
 * value of the entry that Find returns for the stat, or adds a new entry when there is none.
 */
using System.ComponentModel;
using Saga.Common;

namespace Saga.Database.Entities
{
	// The stats of a unit that the server keeps after the battle.
	[TypeConverter(typeof(JSONTableConverter<PersistentStatList, PersistentStatList.Stat>))]
	public class PersistentStatList : DbTable<PersistentStatList.Stat>
	{
		public PersistentStatList()
		{
		}

		public void setStatValue(SkillStats stat, float value)
		{
			Stat s = Find(x => x.stat == stat);
			if (s == null)
			{
				s = new Stat { stat = stat };
				Add(s);
			}
			s.value = value;
		}

		[TypeConverter(typeof(JSONClassConverter<Stat>))]
		public class Stat : DbBase
		{
			[Db("stat")]
			public SkillStats stat { get; set; }

			[Db("val")]
			public float value { get; set; }
		}
	}
}
