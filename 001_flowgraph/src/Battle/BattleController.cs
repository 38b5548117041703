using System;
using UnityEngine;

public class BattleController : MonoBehaviour
{
	public BattleInfo battle { get; set; }
	public BattlePanel battlePanel { get; set; }
	public int currentWave { get; set; }
	public BattleSlots AllSlots { get; set; }
	public static BattleController Instance { get; set; }
	public Relation Turn { get; set; }
	public bool InitializeEnemies(MonsterInfoList monsters) { return default; }
	public bool InitializeEnemyUnits() { return default; }
	public bool InitializePlayerUnits() { return default; }
	public void setBattleInfo(BattleInfo battleInfo, System.Action onFinished) { }
}
