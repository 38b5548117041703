public class WaveInfo
{
	public MonsterInfoList Monsters { get; set; }
}
