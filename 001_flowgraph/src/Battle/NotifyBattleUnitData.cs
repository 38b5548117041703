using Saga.Common;
using Saga.Database.Entities;

public class NotifyBattleUnitData
{
	public NotifyBattleUnitData(string unitId, Slots slot, PersistentStatList stats, PersistentActionList actions, int kills, float experience, bool alive) { }
}
