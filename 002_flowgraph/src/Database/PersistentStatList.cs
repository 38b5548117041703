using Saga.Common;

namespace Saga.Database.Entities
{
	public class PersistentStatList
	{
		public PersistentStatList() { }
		public void setStatValue(SkillStats stat, float value) { }
	}
}
