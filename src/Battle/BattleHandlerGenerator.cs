using UnityEngine;

// Makes the battle's handlers; its calculator also serves the screens that show a unit's stats.
public class BattleHandlerGenerator : MonoBehaviour
{
	/// <summary>
	/// The last Awake wins, and OnDestroy clears it, so check self for null before use.
	/// </summary>
	public static BattleHandlerGenerator self;

	public BattleCalculator BattleCalc = new BattleCalculator();

	void Awake()
	{
		self = this;
	}

	void OnDestroy()
	{
		self = null;
	}
}
