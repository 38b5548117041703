using UnityEngine;

// The stamina in the top menu: the infinite mark once the player owns infinite stamina.
public class AETopMenuStamina : MonoBehaviour
{
	public static AETopMenuStamina self;

	public GameObject icon_infinite;
	public GameObject lb_stamina;

	void Awake()
	{
		self = this;
	}

	void OnDestroy()
	{
		self = null;
	}

	public void Refresh()
	{
		bool infinite = PlayerData.StatusBarInfo.HasInfiniteStamina;
		icon_infinite.SetActive(infinite);
		// Exactly one of the mark and the number is shown.
		lb_stamina.SetActive(!infinite);
	}
}
