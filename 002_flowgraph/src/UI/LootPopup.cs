using UnityEngine;

public class LootPopup : MonoBehaviour
{
	public static LootPopup self { get; set; }
	public AEPopup Pop { get; set; }
	public void Show(InventoryItemInfoList items) { }
}
