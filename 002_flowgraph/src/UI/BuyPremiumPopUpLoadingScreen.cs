using UnityEngine;

public class BuyPremiumPopUpLoadingScreen : MonoBehaviour
{
	public static BuyPremiumPopUpLoadingScreen self { get; set; }
	public void Hide() { }
	public void Show(string title, string description) { }
}
