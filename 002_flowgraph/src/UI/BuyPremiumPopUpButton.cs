using UnityEngine;

public class BuyPremiumPopUpButton : MonoBehaviour
{
	public bool Active { get; set; }
	public bool Highlighted { get; set; }
}
