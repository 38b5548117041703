using Saga.Database.Entities;

public class BattleEffect
{
	public Saga.Database.Entities.Action action { get; set; }
	public ActionType effectType { get; set; }
}
