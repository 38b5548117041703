/*
 * Show stores one callback, and the confirm or cancel button hands it true or false. The callback
 * is cleared before it runs, so later clicks do nothing and the callback may call Show again; a
 * second Show before an answer replaces the first callback.
 */
using UnityEngine;
using TMPro;
using ALTEVEL;

// Asks the player to confirm a purchase of the given cost; answers once, then hides.
public class PurchaseConfirmPopup : MonoBehaviour
{
	public enum Currency
	{
		None,
		Gems
	}

	public static PurchaseConfirmPopup self;

	public AEPopup popup;
	public TextMeshPro lb_cost;
	public GameObject icon_gems;
	public tk2dUIItem bt_confirm;
	public tk2dUIItem bt_cancel;

	private voidBool onConfirm;

	void Awake()
	{
		self = this;
		bt_confirm.OnClick += delegate { Answer(true); };
		bt_cancel.OnClick += delegate { Answer(false); };
	}

	void OnDestroy()
	{
		self = null;
	}

	public void Show(Currency currency, string cost, voidBool onConfirm)
	{
		this.onConfirm = onConfirm;
		lb_cost.text = cost;
		icon_gems.SetActive(currency == Currency.Gems);
		popup.Show();
	}

	private void Answer(bool confirmed)
	{
		voidBool answer = onConfirm;
		onConfirm = null;
		popup.Hide();
		if (answer != null)
		{
			answer(confirmed);
		}
	}
}
