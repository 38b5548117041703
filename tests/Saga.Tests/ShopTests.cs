/*
 * Runs the premium gem shop end to end through real clicks. World resets engine, billing, player
 * data and analytics, makes every component the shop needs on an inactive object, and fills their
 * empty public object fields with new child objects. It writes the server's JSON reply to a fresh
 * temp folder and steps the engine frame by frame. Each ShopTests instance calls Build, Common and
 * Start in that order before a test and Done after it. Tests then set the platform, the billing
 * inventory and the next purchase, click a row and the confirm button, and check gems, units,
 * popups and analytics records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using OnePF;
using UnityEngine;
using Xunit;

namespace Saga.Tests
{
	// The objects the shop and the chambers reach through self/Instance, each made of its component with every
	// empty object field filled by a new child (the game's own components filled in turn); the server's answers
	// are written to a temp folder read by the App42 stand-in.
	internal static class World
	{
		/// <summary>
		/// The parameterless generic GameObject.AddComponent&lt;T&gt;, looked up once so Add can
		/// close it over a Type known only at run time through MakeGenericMethod.
		/// </summary>
		static readonly MethodInfo addComponent = typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes);
		/// <summary>
		/// Objects made with start true, waiting for Start to activate them; Start empties the list
		/// afterwards.
		/// </summary>
		static readonly List<GameObject> made = new List<GameObject>();
		/// <summary>
		/// Per-test temp folder, made unique by a GUID, created in Build and deleted with its
		/// contents in Done.
		/// </summary>
		static string folder;

		/// <summary>
		/// Set by Common; ShopTests reads it through its own Shop property.
		/// </summary>
		public static BuyPremiumPopUp Shop;

		public static void Build()
		{
			// All resets run before Common makes anything, so new components see empty engine,
			// billing, player and analytics state.
			Engine.Reset();
			OpenIAB.Test_Reset();
			PlayerData.Init();
			GoogleAnaliticsComponent.Instance.Events.Clear();
			GA.Events.Clear();
			// The "N" GUID format is 32 hex digits with no dashes, so each test gets its own
			// folder name.
			folder = Path.Combine(Path.GetTempPath(), "saga_shop_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			// Points CustomCodeService at the folder; Answer writes the reply file into it.
			CustomCodeService.StandInFolder = folder;
		}

		public static void Common()
		{
			Make<SceneAdventures>();
			Make<SplashOverlay>();
			Make<AETopMenu>();
			Make<AETopMenuGems>();
			Make<AETopMenuStamina>();
			Make<BuyPremiumPopUpLoadingScreen>();
			Make<PurchaseConfirmPopup>();
			Make<LootPopup>();
			Make<AENoFunds>();
			Make<AEUnitInfo>();
			Make<BattleHandlerGenerator>();
			// The purchase test later looks this popup up by the id "thx_purchase".
			Make<AEPopup>().id = "thx_purchase";
			// Made last, after everything it reaches, and kept in Shop.
			Shop = Make<BuyPremiumPopUp>();
			// The row template is made with start false so Start leaves it inactive; the tests
			// then expect one row per pack under scrollView.content.
			Shop.scrollView.item = Make<BuyPremiumPopupItem>(false).gameObject;
		}

		public static void Done()
		{
			// Undoes Build: the folder setting and billing state are cleared before the folder is
			// deleted.
			CustomCodeService.StandInFolder = null;
			OpenIAB.Test_Reset();
			Engine.Reset();
			Directory.Delete(folder, true);
		}

		// Activates what was made, hides the shop's popup and runs the first frames.
		public static void Start()
		{
			foreach (GameObject go in made)
				go.SetActive(true);
			// A second pass, so every object is already active before any popup inside it is
			// hidden.
			foreach (GameObject go in made)
				foreach (AEPopup popup in go.GetComponentsInChildren<AEPopup>())
					popup.Hide();
			made.Clear();
			// Ten frames of 0.1 s, one simulated second, run before a test does anything.
			Tick(10);
		}

		public static void Tick(int frames)
		{
			// Each frame advances 0.1 s, so Tick(10) is one second.
			for (int i = 0; i < frames; i++)
				Engine.Tick(0.1f);
		}

		public static void Answer(string json)
		{
			// Always the same file name, so a later Answer replaces the reply for all following
			// requests, as the purchase test does between its two buys.
			File.WriteAllText(Path.Combine(folder, "UnifiedRequest.json"), json);
		}

		public static Sprite Sprite(string path)
		{
			Sprite sprite = new Sprite();
			// Registered under the path so the test can check with Assert.Same that the shop shows
			// this exact instance.
			Resources.Register(path, sprite);
			return sprite;
		}

		public static void Click(Component c)
		{
			// Needs a tk2dUIItem on the same object; Add puts one on every ALTEVEL.Button it
			// creates.
			c.GetComponent<tk2dUIItem>().SimulateClick();
		}

		public static T Row<T>(AEScrollViewHandler scroll, int index)
		{
			return scroll.content.GetChild(index).GetComponent<T>();
		}

		// Made inactive; Start activates it unless it is a template.
		public static T Make<T>(bool start = true) where T : Component
		{
			GameObject go = new GameObject(typeof(T).Name);
			go.SetActive(false);
			if (start)
				made.Add(go);
			return (T)Add(go, typeof(T));
		}

		public static T Child<T>(Component parent, string name) where T : Component
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent.transform;
			return (T)Add(go, typeof(T));
		}

		static Component Add(GameObject go, Type type)
		{
			// Every ALTEVEL.Button object also gets a tk2dUIItem, which Click uses.
			if (typeof(ALTEVEL.Button).IsAssignableFrom(type))
				go.AddComponent<tk2dUIItem>();
			if (type == typeof(AEScrollViewHandler))
				go.AddComponent<AEFitScreenLayoutAddon>();
			Component c = (Component)addComponent.MakeGenericMethod(type).Invoke(go, null);
			// Only types from the game's own assembly have their fields filled; engine and library
			// components are returned as they are, which also ends the recursion there.
			if (type.Assembly != typeof(BuyPremiumPopUp).Assembly)
				return c;
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				// Skips fields that are not UnityEngine.Object types and fields that already hold
				// a reference.
				if (!typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) || (UnityEngine.Object)f.GetValue(c) != null)
					continue;
				GameObject child = new GameObject(f.Name);
				child.transform.parent = go.transform;
				// A GameObject field gets the child itself and a Transform field gets its
				// transform. Any other type is added to the child through Add, which fills that
				// component's fields in turn. For example, Shop.scrollView becomes a child named
				// scrollView holding an AEScrollViewHandler whose content is again a child.
				f.SetValue(c, f.FieldType == typeof(GameObject) ? child : f.FieldType == typeof(Transform) ? child.transform : Add(child, f.FieldType));
			}
			return c;
		}
	}

	// The premium shop through the server stand-in, the billing stand-in and the ads stand-in.
	public class ShopTests : IDisposable
	{
		/// <summary>
		/// A "39" entry with two packs, gems10 at cost 0 and gems100 at 1.99 USD. Tests wrap it in
		/// braces and add a "40" entry whose "valid" flag and optional unit or gems they vary.
		/// </summary>
		const string Packs = "\"39\": {\"gems\": [{\"sku\": \"gems10\", \"gems\": 10, \"cost\": 0}, {\"sku\": \"gems100\", \"gems\": 100, \"cost\": 1.99, \"currency\": \"USD\"}], \"hmt\": 2}";

		static BuyPremiumPopUp Shop
		{
			get { return World.Shop; }
		}

		/// <summary>
		/// xUnit makes a new instance per test, so the constructor and Dispose bracket every test
		/// with a fresh World.
		/// </summary>
		public ShopTests()
		{
			World.Build();
			World.Common();
			World.Start();
		}

		public void Dispose()
		{
			World.Done();
		}

		static void Buy(int row)
		{
			// Clicks the row's buy button, requires the confirm popup to be open, confirms, and
			// runs one second of frames before the caller asserts.
			World.Click(World.Row<BuyPremiumPopupItem>(Shop.scrollView, row).bt_buy);
			Assert.True(PurchaseConfirmPopup.self.popup.Visible);
			World.Click(PurchaseConfirmPopup.self.bt_confirm);
			World.Tick(10);
		}

		[Fact]
		public void ShowGetsThePacksAndShowsThemWithTheRewardOnDesktop()
		{
			// Both sprites are registered before Show, so the reward icon can be compared by
			// identity.
			Sprite unit2 = World.Sprite("icons_unit/itm_icon_token_unit2"), gem = World.Sprite("icons_unit/itm_icon_curr_gem");
			World.Answer("{" + Packs + "}");
			Shop.Show(BuyPremiumPopUp.Mode.Gems);
			// The loading screen is up right after Show, before any frame; the packs appear only
			// after the frames run.
			Assert.True(BuyPremiumPopUpLoadingScreen.self.panel.activeSelf);
			World.Tick(10);

			Assert.True(Shop.Popup.Visible);
			Assert.False(BuyPremiumPopUpLoadingScreen.self.panel.activeSelf);
			Assert.Equal(2, Shop.scrollView.content.childCount);
			Assert.Equal("1.99 USD", World.Row<BuyPremiumPopupItem>(Shop.scrollView, 1).lb_cost.text);
			Assert.True(Shop.panel_reward.activeSelf);
			Assert.Same(unit2, Shop.rewardIcon.sprite);

			// Eight tier-Two units change the reward: one frame after showWithRewardPanel is set,
			// the icon switches from the unit token to the gem sprite.
			for (int i = 0; i < 8; i++)
				PlayerData.PlayerUnits.units.Add(new UnitInfo { UnitID = "u" + i, Tier = Saga.Common.Tier.Two });
			Shop.showWithRewardPanel = true;
			World.Tick(1);
			Assert.Same(gem, Shop.rewardIcon.sprite);
		}

		[Fact]
		public void StoreWithoutBillingFailsThePurchaseAndGrantsNothing()
		{
			// Android without Test_BillingSupported: after loading, the shop popup is not visible,
			// yet the row still leads to the confirm popup.
			Application.platform = RuntimePlatform.Android;
			World.Answer("{" + Packs + ", \"40\": {\"valid\": true}}");
			Shop.Show(BuyPremiumPopUp.Mode.Gems);
			World.Tick(10);
			Assert.False(Shop.Popup.Visible);

			Buy(1);
			Assert.Equal("1.99 USD", PurchaseConfirmPopup.self.lb_cost.text);
			Assert.Contains("iap|purchase_canceled|unknown|0", GoogleAnaliticsComponent.Instance.Events);
			Assert.False(BuyPremiumPopUpLoadingScreen.self.panel.activeSelf);
			Assert.Equal(0, AETopMenuGems.self.Gems);
			Assert.Equal(0, Shop.AllBoughtGems);
		}

		[Fact]
		public void ReportedPurchaseIsValidatedAndGrantsGemsAUnitOrAnItem()
		{
			Application.platform = RuntimePlatform.Android;
			// The inventory's price overrides the reply: row 1 shows 2.49 EUR, while the
			// transaction at the end still records the reply's 1.99.
			OpenIAB.Test_BillingSupported = true;
			OpenIAB.Test_Inventory = new Inventory();
			OpenIAB.Test_Inventory.AddSkuDetails(new SkuDetails { Sku = "gems10", PriceValue = "0" });
			OpenIAB.Test_Inventory.AddSkuDetails(new SkuDetails { Sku = "gems100", PriceValue = "2.49", CurrencyCode = "EUR" });
			// Here "40" carries a unit with uid u9, skin knight and tier 2.
			World.Answer("{" + Packs + ", \"40\": {\"valid\": true, \"unit\": {\"uid\": \"u9\", \"skin\": \"knight\", \"tier\": 2}}}");
			Shop.Show(BuyPremiumPopUp.Mode.Gems);
			World.Tick(10);
			Assert.True(Shop.Popup.Visible);
			Assert.Equal("2.49 EUR", World.Row<BuyPremiumPopupItem>(Shop.scrollView, 1).lb_cost.text);

			OpenIAB.Test_NextPurchase = new Purchase { OriginalJson = "{}", Signature = "sig" };
			Buy(1);
			// 100 gems come from gems100, and u9 is added, animated and stored in new_seeker_ids.
			Assert.Equal(100, AETopMenuGems.self.Gems);
			Assert.Contains(PlayerData.PlayerUnits.units, u => u.UnitID == "u9");
			Assert.True(SceneAdventures.self.CharAnim.panel.activeSelf);
			Assert.Equal("u9", PlayerPrefs.GetString("new_seeker_ids"));
			Assert.Contains("gems100|IAP|1.99|0|0", GoogleAnaliticsComponent.Instance.Transactions);
			// The purchase does not stay in the inventory after it is granted.
			Assert.Empty(OpenIAB.Test_Inventory.GetAllPurchases());

			// Thirty frames, three seconds, close the unit animation and open the thank-you popup.
			World.Tick(30);
			Assert.False(SceneAdventures.self.CharAnim.panel.activeSelf);
			Assert.True(AEPopup.GetPopUpByID("thx_purchase").Visible);

			// The second reply has gems 50 and no unit. The top menu goes from 100 to 200 from the
			// pack alone, and the 50 shows as "x50" in the loot popup.
			World.Answer("{" + Packs + ", \"40\": {\"valid\": true, \"gems\": 50}}");
			OpenIAB.Test_NextPurchase = new Purchase { OriginalJson = "{}", Signature = "sig" };
			Buy(1);
			Assert.Equal(200, AETopMenuGems.self.Gems);
			Assert.True(LootPopup.self.Pop.Visible);
			Assert.Contains("x50", LootPopup.self.lb_items.text);
		}

		[Fact]
		public void RefusedValidationGrantsNothing()
		{
			Application.platform = RuntimePlatform.Android;
			OpenIAB.Test_BillingSupported = true;
			OpenIAB.Test_Inventory = new Inventory();
			OpenIAB.Test_Inventory.AddSkuDetails(new SkuDetails { Sku = "gems100", PriceValue = "2.49", CurrencyCode = "EUR" });
			// "valid" is false here. Row 0 still goes through the confirm popup, but no gems are
			// granted, no loot popup appears, and the loading screen is closed.
			World.Answer("{" + Packs + ", \"40\": {\"valid\": false, \"gems\": 50}}");
			Shop.Show(BuyPremiumPopUp.Mode.Gems);
			World.Tick(10);

			OpenIAB.Test_NextPurchase = new Purchase { OriginalJson = "{}", Signature = "sig" };
			Buy(0);
			Assert.Equal(0, AETopMenuGems.self.Gems);
			Assert.False(LootPopup.self.Pop.Visible);
			Assert.False(BuyPremiumPopUpLoadingScreen.self.panel.activeSelf);
		}

		[Fact]
		public void FreeGemsAskTheAdsWhichRefuse()
		{
			World.Answer("{" + Packs + ", \"40\": {\"valid\": true}}");
			Shop.Show(BuyPremiumPopUp.Mode.Gems);
			World.Tick(10);
			// Counts the ad requests made so far, so only the request caused by the click is
			// checked.
			int asked = AdsManager.Instance.RequestedTypes.Count;

			// Row 0 is the cost-0 pack; its click asks for one IAPShopFreeGems video, and with no
			// reward the gems stay 0.
			World.Click(World.Row<BuyPremiumPopupItem>(Shop.scrollView, 0).bt_buy);
			World.Tick(10);
			Assert.Equal(asked + 1, AdsManager.Instance.RequestedTypes.Count);
			Assert.Equal(RewardingVideoType.IAPShopFreeGems, AdsManager.Instance.RequestedTypes[asked]);
			Assert.Equal(0, AETopMenuGems.self.Gems);
			Assert.Equal(0, Shop.AllBoughtGems);
		}
	}
}
