// An action that has taken effect on a unit.
public class BattleEffect
{
	/// <summary>
	/// The action as given; effectType records how it landed on the unit.
	/// </summary>
	public Saga.Database.Entities.Action action { get; set; }
	/// <summary>
	/// Of type ActionType, not the SkillEffects target kind that the action itself carries.
	/// </summary>
	public ActionType effectType { get; set; }
}
