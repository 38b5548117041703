using UnityEngine;

public class BuyPremiumPopupItem : MonoBehaviour
{
	public void SetItem(GemsPack pack, int index) { }
}
