using UnityEngine;
using ALTEVEL;

// Asks the player whether to keep the current player or take the one the Google account is bound to.
public class LoginGIDBoundOtherPopup : MonoBehaviour
{
	public static LoginGIDBoundOtherPopup self;

	public tk2dUIItem bt_continue;
	public tk2dUIItem bt_switch;

	voidBool onChoice;

	void Awake()
	{
		self = this;
	}

	void Start()
	{
		bt_continue.OnClick += delegate { Choose(true); };
		bt_switch.OnClick += delegate { Choose(false); };
	}

	void OnDestroy()
	{
		// Only the instance that set self clears it, so a newer popup stays registered.
		if (self == this)
		{
			self = null;
		}
	}

	public void Show(voidBool onChoice)
	{
		this.onChoice = onChoice;
		GetComponent<AEPopup>().Show();
	}

	// The popup's buttons: continue with the current player (true) or take the bound one (false).
	void Choose(bool continueCurrentGID)
	{
		GetComponent<AEPopup>().Hide();
		// Cleared before the call, so a second click answers nothing and the callback may show the
		// popup again.
		voidBool choice = onChoice;
		onChoice = null;
		if (choice != null)
		{
			choice(continueCurrentGID);
		}
	}
}
