/*
 * Fills one row of the mercenary list with a unit's icon, tier badge, localized name and phrase,
 * and both prices, and handles that row's buttons. A hire click that passes the gem check stores
 * the unit and its price choice on SceneMercenaries, then shows the "buy_unit" popup, whose show
 * handler reads them to print the price. An info click stores the unit and asks the scene to open
 * the unit info view.
 */
using ALTEVEL;
using UnityEngine;
using TMPro;
using Saga.Common;

public class MercenariesUIItem : MonoBehaviour
{
	public SpriteRenderer icon;
	public SpriteRenderer tier;
	public TextMeshPro unitName;
	public TextMeshPro unitDesc;
	public TextMeshPro unitPrice;
	public TextMeshPro unitPriceMax;
	public TextMeshPro bt_hire1;
	public TextMeshPro bt_hire2;
	
    
    MercenaryInfo unit;

	/// <summary>
	/// The row shows no icon until SetUnit assigns one.
	/// </summary>
	void Awake()
	{
        icon.sprite = null;
	}
	
	/// <summary>
	/// Called by the scene's scroll view for each row; the unit is kept so later button clicks act
	/// on it.
	/// </summary>
	public void SetUnit(MercenaryInfo unit)
	{
        this.unit = unit;
        icon.sprite = ResourcesLoader.Load<Sprite>(unit.Skin, ResourcesLoaderType.ThumbCharacters);

        SpriteSplit split = new SpriteSplit();
        SpriteManager.findManagerByNameOrAdd("tiers").findSpriteAndMaskByName("tier_" + (int)unit.Tier, out split.rgb, out split.a);
        ALTEVEL.Utils.SetSplitSprite(tier, split);

        unitName.text = LocalLang.findTextWithStringId(unit.Name);

        unitDesc.text = LocalLang.findTextWithStringId(unit.catchPhraseId);

        unitPrice.text = unit.unitPrice.ToString();

        unitPriceMax.text = unit.unitPriceMax.ToString();

        // The placeholder in the hire label is filled with 1 here and with the player's highest
        // unit level on the second button.
        bt_hire1.text = ALTEVEL.Utils.ReplaceStrings(LocalLang.findTextWithStringId("shop_unit_bt_hire1"), new object[] { 1 });

        bt_hire2.text = ALTEVEL.Utils.ReplaceStrings(LocalLang.findTextWithStringId("shop_unit_bt_hire1"), new object[] { PlayerData.HighestUnitLevel() });
	}
    
    public void ButtonClick(MercenariesUIItemButton.Action action)
    {
        switch (action)
        {
            case MercenariesUIItemButton.Action.Hire:
            case MercenariesUIItemButton.Action.HireMaxLvl:
            bool maxLvl = (action == MercenariesUIItemButton.Action.HireMaxLvl);
                int price = maxLvl ? unit.unitPriceMax : unit.unitPrice;
                // A balance equal to the price is enough; otherwise the gems no-funds popup opens
                // and no selection is stored.
                if (price <= AETopMenuGems.self.Gems)
                {
                    SceneMercenaries.self.SelectedUnit = unit;
                    SceneMercenaries.self.SelectedUnitWithMaxLvl = maxLvl;
                    AEPopup.GetPopUpByID("buy_unit").Show();
                }
                else
                {
                    AENoFunds.self.Show(AENoFunds.Mode.Gems);
                }
            break;
            case MercenariesUIItemButton.Action.UnitInfo:
            SceneMercenaries.self.SelectedUnit = unit;
            SceneMercenaries.self.ShowUnitInfo(true);
            break;		
        }
    }
}
