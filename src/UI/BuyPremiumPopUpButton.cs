// A tab of the premium shop: shows the shop in its mode.
public class BuyPremiumPopUpButton : ALTEVEL.Button
{
	public BuyPremiumPopUp.Mode mode;

	protected override void OnClick()
	{
		base.OnClick();

		// Tabs differ only in the mode they pass to Show.
		BuyPremiumPopUp.Instance.Show(mode);
	}
}
