/*
 * Drives the mercenaries chamber through the World helpers. The constructor builds the scene, its
 * row template, the tier tabs and the buy popup; each test then queues a server answer with
 * World.Answer, enters with World.Start, clicks buttons and advances frames. The Mercs answer
 * holds three units, two in tier 1 and one in tier 3, so the tier 1 list shows two rows and tier 3
 * one. Tab and Row locate UI by button action and row index, and Dispose calls World.Done after
 * each test.
 */
using System;
using System.Linq;
using ALTEVEL;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using UnityEngine;
using Xunit;

namespace Saga.Tests
{
	// The mercenaries chamber, its rows and tier tabs, through the server stand-in.
	public class MercenariesTests : IDisposable
	{
		/// <summary>
		/// price and priceMax become the unitPrice and unitPriceMax texts of each row; hiring m1
		/// costs its price of 50 gems.
		/// </summary>
		const string Mercs = "{\"33\": {\"timeLeft\": 2500, \"mercs\": ["
			+ "{\"uid\": \"m1\", \"skin\": \"s1\", \"tier\": 1, \"price\": 50, \"priceMax\": 200},"
			+ "{\"uid\": \"m2\", \"skin\": \"s2\", \"tier\": 1, \"price\": 60, \"priceMax\": 240},"
			+ "{\"uid\": \"m3\", \"skin\": \"s3\", \"tier\": 3, \"price\": 90, \"priceMax\": 300}]}}";

		readonly SceneMercenaries scene;

		// The chamber is made first, so that it leaves before the objects it reaches.
		public MercenariesTests()
		{
			World.Build();
			scene = World.Make<SceneMercenaries>();
			// lb_remark is put under a new object that is a child of the scene, so the tier 3 test
			// can check that the remark's parent is shown.
			Transform remark = new GameObject("remark").transform;
			remark.parent = scene.transform;
			scene.lb_remark.transform.parent = remark;
			// Each Action value gets one child button on the row template, so Click can find a
			// button by action in every row copied from it.
			MercenariesUIItem item = World.Make<MercenariesUIItem>(false);
			foreach (MercenariesUIItemButton.Action action in Enum.GetValues(typeof(MercenariesUIItemButton.Action)))
				World.Child<MercenariesUIItemButton>(item, action.ToString()).action = action;
			scene.scrollView.item = item.gameObject;
			MercenariesTiersTab tabs = World.Make<MercenariesTiersTab>();
			// The tab sample gets a sliced sprite and its highlight a SpriteRenderer, where the
			// tier icon is later read from.
			tabs.bt_sample.gameObject.AddComponent<tk2dSlicedSprite>();
			tabs.bt_sample.highlight.AddComponent<SpriteRenderer>();
			// The popup is found later by the id buy_unit; its cancel and hire buttons carry the
			// CancelHire and DoHire actions.
			AEPopup buy = World.Make<AEPopup>();
			buy.id = "buy_unit";
			World.Child<MercenariesButton>(buy, "cancel").action = MercenariesButton.Action.CancelHire;
			World.Child<MercenariesButton>(buy, "hire").action = MercenariesButton.Action.DoHire;
			World.Common();
		}

		public void Dispose()
		{
			World.Done();
		}

		static MercenariesButton Tab(int tier)
		{
			// Relies on the tier actions being consecutive from ShowTier1, so tier 3 maps to
			// ShowTier1 + 2.
			return MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier1 + tier - 1);
		}

		MercenariesUIItem Row(int index)
		{
			return World.Row<MercenariesUIItem>(scene.scrollView, index);
		}

		static void Click(MercenariesUIItem row, MercenariesUIItemButton.Action action)
		{
			// Picks the first button in the row with the given action; First throws if the row has
			// none.
			World.Click(row.GetComponentsInChildren<MercenariesUIItemButton>().First(b => b.action == action));
		}

		[Fact]
		public void EnteringShowsTheTierUnitsTabsAndTheTimer()
		{
			Sprite thumb = World.Sprite("ThumbCharacters/s1"), tier1 = World.Sprite("tiers/tier_1");
			World.Answer(Mercs);
			World.Start();

			// Tier 1 is selected on entry, so only the two tier 1 units make rows.
			Assert.Equal(2, scene.scrollView.content.childCount);
			Assert.Same(thumb, Row(0).icon.sprite);
			Assert.Same(tier1, Row(0).tier.sprite);
			Assert.Same(tier1, Tab(1).transform.GetChild(0).GetComponent<SpriteRenderer>().sprite);
			Assert.Equal("50", Row(0).unitPrice.text);
			Assert.Equal("240", Row(1).unitPriceMax.text);
			Assert.True(Tab(1).Active);
			Assert.True(Tab(1).Highlighted);
			Assert.False(Tab(2).Active);
			Assert.True(Tab(3).Active);
			// Eight tabs centred on zero, 2.75 apart: tier 1 at -3.5 × 2.75 = -9.625 and tier 8 at
			// -9.625 + 7 × 2.75 = 9.625.
			for (int tier = 1; tier <= 8; tier++)
				Assert.Equal(-3.5f * 2.75f + (tier - 1) * 2.75f, Tab(tier).transform.localPosition.x, 3);
			// The timer text's last two characters must count down between ticks, and the text
			// must be empty once the time has run out.
			Assert.EndsWith("</color>02", scene.lb_timer.text);
			World.Tick(10);
			Assert.EndsWith("</color>01", scene.lb_timer.text);
			World.Tick(30);
			Assert.Equal(string.Empty, scene.lb_timer.text);

			// Tier 3 holds one unit, priced 90; its tab becomes highlighted and the remark's
			// parent is shown.
			World.Click(Tab(3));
			Engine.Tick(0f);
			Assert.Equal(1, scene.scrollView.content.childCount);
			Assert.Equal("90", Row(0).unitPrice.text);
			Assert.True(Tab(3).Highlighted);
			Assert.True(scene.lb_remark.transform.parent.gameObject.activeSelf);
		}

		[Fact]
		public void HireTakesTheGemsAddsTheUnitAndLeavingSavesIt()
		{
			World.Answer(Mercs);
			World.Start();
			// 500 gems covers the 50 price, so DoHire leaves 450.
			AETopMenuGems.self.UpdateGems(500, false);

			Click(Row(0), MercenariesUIItemButton.Action.Hire);
			Assert.True(AEPopup.GetPopUpByID("buy_unit").Visible);
			Assert.Equal("50", scene.lb_pop_merc_price.text);
			World.Click(MercenariesButton.FindByAction(MercenariesButton.Action.DoHire));
			Assert.Equal(450, AETopMenuGems.self.Gems);
			Assert.Contains(PlayerData.PlayerUnits.units, u => u.UnitID == "m1");
			// The hire shows the character panel; after dismissing it and one tick, tier 1 lists
			// only the unit not hired.
			Assert.True(SceneAdventures.self.CharAnim.panel.activeSelf);
			World.Click(SceneAdventures.self.CharAnim.bt_dismiss);
			Engine.Tick(0f);
			Assert.Equal(1, scene.scrollView.content.childCount);

			Click(Row(0), MercenariesUIItemButton.Action.UnitInfo);
			World.Tick(10);
			Assert.True(scene.unitInfoUI.activeSelf);
			Assert.False(scene.mainUI.activeSelf);
			Assert.Equal("100%", AEUnitInfo.self.lb_hp.text);

			// SceneLoader is replaced to record the requested scene: the first back press closes
			// unit info and returns to the main UI, the second leaves for Map.
			string loaded = null;
			Engine.SceneLoader = name => loaded = name;
			World.Click(AETopMenu.self.bt_back);
			World.Tick(10);
			Assert.True(scene.mainUI.activeSelf);
			Assert.Null(loaded);
			World.Click(AETopMenu.self.bt_back);
			Assert.Equal("Map", loaded);
			// Both analytics logs must record the 50-gem spend on m1.
			Assert.Contains("currency_gems|spent|m1|50", GoogleAnaliticsComponent.Instance.Events);
			Assert.Contains("FirstPurchaseForGemsAndAfterGemsPurchase|m1|0", GA.Events);

			// The save goes with the next request.
			World.Answer("{\"34\": [{\"cid\": \"m1\", \"uid\": \"u77\"}]}");
			// The save rides on any later request as bunits; the answer pairs m1 with the unique
			// id u77, which must then appear among the player's units.
			UnifiedRequest.Instance.Send(data => { });
			World.Tick(5);
			Assert.Equal("m1", CustomCodeService.LastRequest("UnifiedRequest")["input"]["bunits"][0]["id"].Value);
			Assert.Contains(PlayerData.PlayerUnits.units, u => u.UnitID == "u77");
		}

		[Fact]
		public void HireWithoutEnoughGemsShowsNoFunds()
		{
			World.Answer(Mercs);
			World.Start();
			// 40 gems is below the 50 price, so the no-funds popup shows, the buy popup stays
			// hidden and the gem count is unchanged.
			AETopMenuGems.self.UpdateGems(40, false);

			Click(Row(0), MercenariesUIItemButton.Action.Hire);
			Assert.True(AENoFunds.self.popup.Visible);
			Assert.Contains("gems", AENoFunds.self.lb_description.text);
			Assert.False(AEPopup.GetPopUpByID("buy_unit").Visible);
			Assert.Equal(40, AETopMenuGems.self.Gems);
		}

		[Fact]
		public void NoMercenariesShowsThePlaceholder()
		{
			// An empty mercs list shows the placeholder, hides the list and leaves no tier tab
			// active.
			World.Answer("{\"33\": {\"timeLeft\": 1000, \"mercs\": []}}");
			World.Start();

			Assert.True(scene.placeholder.activeSelf);
			Assert.False(scene.scrollView.gameObject.activeSelf);
			for (int tier = 1; tier <= 8; tier++)
				Assert.False(Tab(tier).Active);
		}
	}
}
