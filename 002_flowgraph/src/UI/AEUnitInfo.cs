using UnityEngine;

public class AEUnitInfo : MonoBehaviour
{
	public static AEUnitInfo self { get; set; }
	public void SetUnitsInfo(BattleSlots slots, int index) { }
}
