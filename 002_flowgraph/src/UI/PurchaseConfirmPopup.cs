using UnityEngine;
using ALTEVEL;

public class PurchaseConfirmPopup : MonoBehaviour
{
	public static PurchaseConfirmPopup self { get; set; }
	public void Show(PurchaseConfirmPopup.Currency currency, string cost, voidBool onConfirm) { }
	public enum Currency { None }
}
