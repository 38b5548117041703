using UnityEngine;
using TMPro;

// The shop's waiting panel while the store or the server answers.
public class BuyPremiumPopUpLoadingScreen : MonoBehaviour
{
	public static BuyPremiumPopUpLoadingScreen self;

	public GameObject panel;
	public TextMeshPro lb_title;
	public TextMeshPro lb_description;

	void Awake()
	{
		self = this;
		// Hidden from the start; only Show turns it on.
		panel.SetActive(false);
	}

	void OnDestroy()
	{
		self = null;
	}

	public void Show(string title, string description)
	{
		// Texts are set before showing, so the panel does not open with the last ones.
		lb_title.text = title;
		lb_description.text = description;
		panel.SetActive(true);
	}

	public void Hide()
	{
		panel.SetActive(false);
	}
}
