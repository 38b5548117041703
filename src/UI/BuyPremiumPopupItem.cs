using UnityEngine;
using TMPro;

// A row of the premium shop: a pack, its price and its buy button (the free gems pack is bought by watching an ad).
public class BuyPremiumPopupItem : MonoBehaviour
{
	public TextMeshPro lb_count;
	public TextMeshPro lb_cost;
	public tk2dUIItem bt_buy;

	/// <summary>
	/// This SKU is the pack got by watching an ad; its row shows a free label, not a price.
	/// </summary>
	private const string freeGemsSKU = "gems10";

	private GemsPack pack;
	private int index;

	void Awake()
	{
		bt_buy.OnClick += Buy;
	}

	public void SetItem(GemsPack pack, int index)
	{
		this.pack = pack;
		// The index is the pack's row, passed back to PurchaseAndValidateForIndex.
		this.index = index;
		lb_count.text = pack.GemsCount.ToString();
		lb_cost.text = pack.SKU.Equals(freeGemsSKU) ? LocalLang.findTextWithStringId("buy_premium_lb_free", "FREE") : pack.Cost + " " + pack.Currency;
	}

	private void Buy()
	{
		if (pack.SKU.Equals(freeGemsSKU))
		{
			BuyPremiumPopUp.Instance.GetFreeGems();
		}
		else
		{
			BuyPremiumPopUp.Instance.PurchaseAndValidateForIndex(index);
		}
	}
}
