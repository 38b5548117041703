using UnityEngine;

// Tells the player, after a Google sign-in, whether a new player was made or a saved one was loaded.
public class LoginResultPopup : MonoBehaviour
{
	public static LoginResultPopup self;

	public bool isNewPlayer;

	public AEPopup pop
	{
		get { return GetComponent<AEPopup>(); }
	}

	void Awake()
	{
		self = this;
	}

	void OnDestroy()
	{
		// Only clears self if it still points here, so a newer popup keeps it.
		if (self == this)
		{
			self = null;
		}
	}

	public void Show(bool isNewPlayer)
	{
		this.isNewPlayer = isNewPlayer;
		pop.Show();
	}
}
