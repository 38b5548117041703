using UnityEngine;

public class BattleHandlerGenerator : MonoBehaviour
{
	public static BattleHandlerGenerator self { get; set; }
	public BattleCalculator BattleCalc { get; set; }
}
