using UnityEngine;
using TMPro;

// Tells the player there is not enough of a currency and offers the shop.
public class AENoFunds : MonoBehaviour
{
	public enum Mode
	{
		Gems
	}

	public static AENoFunds self;

	public AEPopup popup;
	public TextMeshPro lb_description;
	public tk2dUIItem bt_shop;

	private Mode mode;

	void Awake()
	{
		self = this;
		bt_shop.OnClick += OpenShop;
	}

	void OnDestroy()
	{
		self = null;
	}

	public void Show(Mode mode)
	{
		// Kept for OpenShop, which picks the shop tab by it.
		this.mode = mode;
		// The key comes from the mode name, e.g. Gems gives "no_funds_gems_desc".
		lb_description.text = LocalLang.findTextWithStringId("no_funds_" + mode.ToString().ToLower() + "_desc");
		popup.Show();
	}

	private void OpenShop()
	{
		popup.Hide();
		switch (mode)
		{
			case Mode.Gems:
				BuyPremiumPopUp.Instance.Show(BuyPremiumPopUp.Mode.Gems);
				break;
		}
	}
}
