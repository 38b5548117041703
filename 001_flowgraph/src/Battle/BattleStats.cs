public class BattleStats
{
	public float HP { get; set; }
}
