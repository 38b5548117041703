/*
 * Runs the premium shop popup, which lists gem, key and deal packs, and carries out in-app
 * purchases through OpenIAB. The first Show fetches pack data from the server, registers every
 * pack SKU with OpenIAB for the current store and starts billing. billingSupportedEvent then calls
 * Show again, which queries the store inventory; on iOS it restores transactions first. Inventory
 * results set store prices, drop packs the store does not list and send the first pending purchase
 * to the server. on_validated grants the reward, updates UI and analytics, and consumes the store
 * purchase, which starts the next inventory query.
 */
using UnityEngine;
using System.Collections.Generic;
using ALTEVEL;

/// <summary>
/// Singleton MonoBehaviour: the static instance is filled lazily from a prefab or in Awake, and
/// cleared in Destroy and OnDestroy.
/// </summary>
public class BuyPremiumPopUp : MonoBehaviour
{
    /// <summary>
    /// Selects which pack list the scroll view shows and which branch on_validated runs; None is
    /// only the starting value for a SKU scan in queryInventorySucceededEvent.
    /// </summary>
    public enum Mode
    {
        None,
        Gems,
        Keys,
        Deals
    }

    /// <summary>
    /// Signature of del_OnBuyValid: the mode that was active when validation returned and the
    /// matched pack's GemsCount.
    /// </summary>
    public delegate void voidModeInt(Mode mode, int count);

    // Static
    private static BuyPremiumPopUp instance;
    // Public editor properties
    public AEPopup Popup;

    /// <summary>
    /// Gets its rows through the ItemsCount and SetItemAtRow callbacks assigned in Awake, so every
    /// ReloadData re-reads Data for the current mode.
    /// </summary>
    public AEScrollViewHandler scrollView;

    public TMPro.TextMeshPro lb_title;
    public TMPro.TextMeshPro lb_purchase_confirm_title;

    public GameObject icon_gems;
    public GameObject icon_keys;

    /// <summary>
    /// Tab buttons; Show sets Highlighted on exactly the one that matches the chosen mode.
    /// </summary>
    public BuyPremiumPopUpButton bt_cgems;
    public BuyPremiumPopUpButton bt_ckeys;
    public BuyPremiumPopUpButton bt_cdeals;

    /// <summary>
    /// Visible only while Data.receivedFirstInappReward is false; showPopup toggles it and shrinks
    /// the list area to make room.
    /// </summary>
    public GameObject panel_reward;
    public SpriteRenderer rewardIcon;

    /// <summary>
    /// Optional listener told about each validated purchase in every mode; it is skipped when null.
    /// </summary>
    public voidModeInt del_OnBuyValid;

    /// <summary>
    /// Flags polled every frame in Update; each set flag is cleared and turned into one showPopup
    /// call, with or without the reward panel.
    /// </summary>
    public bool showWithRewardPanel;
    public bool showWithOUTRewardPanel;

    #region Private fields

    /// <summary>
    /// Null until the first GemPacks server response in Show. ItemsCount and SetItemAtRow return
    /// early on null, while showPopup, Update and the purchase handlers expect it to be set.
    /// </summary>
    private RequestGemPacks.Data Data;

    /// <summary>
    /// Internal SKUs of all gem, key and deal packs, built once from the first server response;
    /// while null, QueryInventory does nothing.
    /// </summary>
    private string[] skus;

    /// <summary>
    /// True when the last purchase tap came from a debug build with two touches; adds a "_debug"
    /// suffix to analytics names in on_validated.
    /// </summary>
    private bool buyAsDev = false;
    /// <summary>
    /// Makes InitInAppsOnce run its body a single time per instance.
    /// </summary>
    private bool inappsInited = false;
    /// <summary>
    /// Set after a rewarded ad succeeds, so on_validated uses the fixed "gems10" SKU instead of the
    /// stored purchase; it is cleared on the next validation.
    /// </summary>
    private bool getFreeGems = false;

    /// <summary>
    /// SKU which, once validated in Gems mode, turns on infinite stamina and is removed from the
    /// gem list.
    /// </summary>
    private readonly string inappInfiniteStamina = "gems_00";
    /// <summary>
    /// Prepended to the internal SKU to form the store SKU on iOS in MapSKU, e.g. "gems_00" becomes
    /// "ios_gems_00".
    /// </summary>
    private readonly string skuPrefix_iOS = "ios_";
    /// <summary>
    /// Prepended to the internal SKU for the Samsung store in MapSKU.
    /// </summary>
    private readonly string skuPrefix_SAMSUNG = "SAMSUNG_ITEM_GROUP_ID/";

    /// <summary>
    /// Maps each registered SKU to itself. Dictionary.Add throws ArgumentException if the same SKU
    /// is added twice, for example when it appears in two pack lists.
    /// </summary>
    private Dictionary<string, string> mappedSKUs = new Dictionary<string, string>();
    /// <summary>
    /// Set by billingSupportedEvent and cleared in OnDisable after the billing service is unbound;
    /// Show queries inventory only while it is true.
    /// </summary>
    private bool _isInitialized;

    #endregion

    #region Properties

    /// <summary>
    /// Lazy accessor: when no instance exists it instantiates the prefab at the Resources path
    /// "OpenIABEventManager". The clone's Awake runs during Instantiate, so both assignments refer
    /// to the same object.
    /// </summary>
    public static BuyPremiumPopUp Instance
    {
        get {
            if (instance == null) {
                instance = Instantiate(Resources.Load<BuyPremiumPopUp>("OpenIABEventManager"));
            }

            return instance;
        }
    }

    /// <summary>
    /// Calls Unity's Object.Destroy on the GameObject; that destruction is deferred to the end of
    /// the frame, so the reference is cleared at once to let Instance build a new one.
    /// </summary>
    public static void Destroy()
    {
        if (instance != null) {
            Destroy(instance.gameObject);
            instance = null;
        }
    }

    /// <summary>
    /// Reset to 0 at the start of each valid validation and set to the pack's GemsCount in Gems and
    /// Deals modes; a Keys purchase leaves it at 0.
    /// </summary>
    public int LastBoughtGems { get; private set; }

    /// <summary>
    /// Running total of LastBoughtGems for the lifetime of this object; it is not saved anywhere.
    /// </summary>
    public int AllBoughtGems { get; private set; }

    public Mode mode { get; private set; }

    #endregion

    #region Unity

    /// <summary>
    /// A second copy schedules its own destruction, but Object.Destroy is deferred, so the rest of
    /// Awake still runs on it.
    /// </summary>
    void Awake()
    {
        if (instance == null) {
            instance = this;
        }
        else {
            Destroy(gameObject);
        }

        mode = Mode.Gems;

        // The callbacks are wired before the first ReloadData; Data is still null then, so
        // ItemsCount returns 0 and the list starts empty.
        scrollView.del_ItemsCount = ItemsCount;
        scrollView.del_SetItemAtRow = SetItemAtRow;
        scrollView.ReloadData();
    }

    void Start()
    {
        bt_cgems.Active = true;
        bt_ckeys.Active = true;
        bt_cdeals.Active = true;
    }

    /// <summary>
    /// Billing callbacks are hooked while the object is enabled; the restore events are only hooked
    /// on iOS, where QueryInventory goes through restoreTransactions.
    /// </summary>
    void OnEnable()
    {
        OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            OpenIABEventManager.transactionRestoredEvent += transactionRestoredEvent;
            OpenIABEventManager.restoreSucceededEvent += restoreSucceededEvent;
            OpenIABEventManager.restoreFailedEvent += restoreFailedEvent;
        }

        Popup.OnDidHide += OnPopDidHide;
    }

    /// <summary>
    /// Mirrors OnEnable, then unbinds the billing service, so Show falls back to showPopup without
    /// an inventory query until billingSupportedEvent fires again.
    /// </summary>
    void OnDisable()
    {
        OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;

        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            OpenIABEventManager.transactionRestoredEvent -= transactionRestoredEvent;
            OpenIABEventManager.restoreSucceededEvent -= restoreSucceededEvent;
            OpenIABEventManager.restoreFailedEvent -= restoreFailedEvent;
        }

        Popup.OnDidHide -= OnPopDidHide;

        OnePF.OpenIAB.unbindService();
        _isInitialized = false;
    }

    /// <summary>
    /// Clears the static reference so a later Instance access loads a fresh prefab.
    /// </summary>
    void OnDestroy()
    {
        instance = null;
    }

    void Update()
    {
        if (showWithRewardPanel) {
            showWithRewardPanel = false;
            // False here means showPopup shows the reward panel and its icon; the second branch
            // below sets true to hide it.
            Data.receivedFirstInappReward = false;
            showPopup();
        }
        if (showWithOUTRewardPanel) {
            showWithOUTRewardPanel = false;
            Data.receivedFirstInappReward = true;
            showPopup();
        }
    }


    #endregion

    #region Popup callbacks

    void OnPopWillShow()
    {
    }

    void OnPopDidHide()
    {
    }

    #endregion

    /// <summary>
    /// Builds OpenIAB options for the current platform and store and starts the plugin once. The
    /// outcome arrives asynchronously through billingSupportedEvent or billingNotSupportedEvent.
    /// </summary>
    private void InitInAppsOnce()
    {
        if (!inappsInited) {
            inappsInited = true;

            print("BuyPremiumPopup.InitInAppsOnce => Store : " + R.GetStoreID);

            var options = new OnePF.Options();

            // Each configured branch uses the same limits (20000 ms for the inventory check, 10000
            // ms for store discovery), skips the inventory check and purchase verification, and
            // allows only one store. Other platforms reach init with default options.
            switch (Application.platform) {
                case RuntimePlatform.Android:
                        switch (R.GetStoreID) {
                        case StoreID.Amazon:
                            options.checkInventoryTimeoutMs = 20000;
                            options.discoveryTimeoutMs = 10000;
                            options.checkInventory = false;
                            options.verifyMode = OnePF.OptionsVerifyMode.VERIFY_SKIP;
                            options.prefferedStoreNames = new string[] {OnePF.OpenIAB_Android.STORE_AMAZON};
                            options.availableStoreNames = new string[] {OnePF.OpenIAB_Android.STORE_AMAZON};
                            options.storeSearchStrategy = OnePF.SearchStrategy.INSTALLER_THEN_BEST_FIT;
                            break;
                        case StoreID.Samsung:
                            options.checkInventoryTimeoutMs = 20000;
                            options.discoveryTimeoutMs = 10000;
                            options.checkInventory = false;
                            options.verifyMode = OnePF.OptionsVerifyMode.VERIFY_SKIP;
                            options.prefferedStoreNames = new string[]{ OnePF.OpenIAB_Android.STORE_SAMSUNG };
                            options.availableStoreNames = new string[] { OnePF.OpenIAB_Android.STORE_SAMSUNG };
                            options.storeSearchStrategy = OnePF.SearchStrategy.INSTALLER_THEN_BEST_FIT;

                            // Samsung runs in forced mode; its IAP mode is 1 in debug builds and 0
                            // otherwise.
                            OnePF.OpenIAB.samsungForcedMode(true);
                            OnePF.OpenIAB.samsungIapMode(Debug.isDebugBuild ? 1 : 0);
                            break;
                        case StoreID.Google:
                            options.checkInventoryTimeoutMs = 20000;
                            options.discoveryTimeoutMs = 10000;
                            options.checkInventory = false;
                            options.verifyMode = OnePF.OptionsVerifyMode.VERIFY_SKIP;
                            options.prefferedStoreNames = new string[] { OnePF.OpenIAB_Android.STORE_GOOGLE };
                            options.availableStoreNames = new string[] { OnePF.OpenIAB_Android.STORE_GOOGLE };

                            // Gives OpenIAB the key it uses for the Google Play store, keyed by
                            // that store's name.
                            options.storeKeys = new Dictionary<string, string>()
                            {
                                { OnePF.OpenIAB_Android.STORE_GOOGLE, "GOOGLE_PLAY_LICENSE_KEY" },
                            };

                            options.storeSearchStrategy = OnePF.SearchStrategy.INSTALLER_THEN_BEST_FIT;
                            break;
                    }

                break;
                case RuntimePlatform.IPhonePlayer:
                       options.checkInventoryTimeoutMs = 20000;
                       options.discoveryTimeoutMs = 10000;
                       options.checkInventory = false;
                       options.verifyMode = OnePF.OptionsVerifyMode.VERIFY_SKIP;
                       options.prefferedStoreNames = new string[] { OnePF.OpenIAB_iOS.STORE };
                       options.availableStoreNames = new string[] { OnePF.OpenIAB_iOS.STORE };
                       options.storeSearchStrategy = OnePF.SearchStrategy.INSTALLER_THEN_BEST_FIT;
                break;
            }

            OnePF.OpenIAB.init(options);
            OnePF.OpenIAB.enableDebugLogging(Debug.isDebugBuild);
        }
    }

    /// <summary>
    /// Last inventory from queryInventorySucceededEvent; on_validated consumes a purchase only if
    /// this inventory lists its SKU.
    /// </summary>
    private OnePF.Inventory _inventory;

    /// <summary>
    /// Asks the store for prices and pending purchases; results arrive in
    /// queryInventorySucceededEvent. On iOS restoreSucceededEvent performs the actual query after
    /// the restore finishes.
    /// </summary>
    private void QueryInventory()
    {
        if (skus == null) {
            return;
        }
        
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            OnePF.OpenIAB.restoreTransactions();
        }
        else {
            OnePF.OpenIAB.queryInventory(skus);
        }
    }

    #region Table

    /// <summary>
    /// Row count for the scroll view in the current mode; 0 before data arrives or for Mode.None.
    /// </summary>
    private int ItemsCount()
    {
        if (Data == null) {
            return 0;
        }
        switch (mode) {
            case Mode.Gems:
                return Data.GemPacks.Count;
            case Mode.Keys:
                return Data.KeyPacks.Count;
            case Mode.Deals:
                return Data.DealPacks.Count;
            default:
                return 0;
        }
        
    }

    /// <summary>
    /// Fills one row with the pack at index in the current mode's list. The index must be below
    /// ItemsCount for the same mode, or the list indexer throws.
    /// </summary>
    private void SetItemAtRow(GameObject obj, int index)
    {
        if (Data != null) {
            switch (mode) {
            case Mode.Gems:
                obj.GetComponent<BuyPremiumPopupItem>().SetItem(Data.GemPacks[index], index);
                break;
            case Mode.Keys:
                obj.GetComponent<BuyPremiumPopupItem>().SetItem(Data.KeyPacks[index], index);
                break;
            case Mode.Deals:
                obj.GetComponent<BuyPremiumPopupItem>().SetItem(Data.DealPacks[index], index);
                break;
            }
        }
    }

    #endregion

    /// <summary>
    /// Registers the internal SKU with OpenIAB under the store-specific SKU, e.g. the Samsung
    /// prefix plus the SKU, or "ios_" plus the SKU on iOS. The SKU is added to skuList on every
    /// platform, even where no store mapping is made.
    /// </summary>
    private void MapSKU(string sku, List<string> skuList)
    {
        switch (Application.platform) {
            case RuntimePlatform.Android:
                switch (R.GetStoreID) {
                    case StoreID.Google:
                        OnePF.OpenIAB.mapSku(sku, OnePF.OpenIAB_Android.STORE_GOOGLE, sku);
                        mappedSKUs.Add(sku, sku);
                        break;
                    case StoreID.Samsung:
                        OnePF.OpenIAB.mapSku(sku, OnePF.OpenIAB_Android.STORE_SAMSUNG, skuPrefix_SAMSUNG + sku);
                        mappedSKUs.Add(sku, sku);
                        break;
                    case StoreID.Amazon:
                        OnePF.OpenIAB.mapSku(sku, OnePF.OpenIAB_Android.STORE_AMAZON, sku);
                        mappedSKUs.Add(sku, sku);
                        break;
                }
                break;
            case RuntimePlatform.IPhonePlayer:
                OnePF.OpenIAB.mapSku(sku, OnePF.OpenIAB_iOS.STORE, skuPrefix_iOS + sku);
                mappedSKUs.Add(sku, sku);
                break;
        }
        skuList.Add(sku);
    }

    /// <summary>
    /// Linear scan over skus. Because mappedSKUs maps every SKU to itself, this returns storeSku
    /// when it is a registered internal SKU, e.g. "gems_05" gives "gems_05", and null for anything
    /// else, including a prefixed "ios_gems_05".
    /// </summary>
    private string SkuForStoreSku(string storeSku)
    {
        for (int i = 0; i < skus.Length; i++) {
            if (mappedSKUs.ContainsKey(skus[i]) && mappedSKUs[skus[i]].Equals(storeSku)) {
                return skus[i];
            }
        }

        return null;
    }

    #region Ui Api

    /// <summary>
    /// Lays out the list for the reward panel state, shows the popup if hidden and reloads rows
    /// again after showing. The layouts differ only in the top edge of the list area, 14 without
    /// the panel and 8 with it.
    /// </summary>
    private void showPopup()
    {
        AEFitScreenLayoutAddon fs = scrollView.GetComponent<AEFitScreenLayoutAddon>();

        if (Data.receivedFirstInappReward) {
            fs.eMin = new Vector3(-10.7f, -12.6f, 0);
            fs.eMax = new Vector3(10.7f, 14f, 0);
            fs.Refresh();

            scrollView.ReloadData();
            panel_reward.SetActive(false);
        }
        else {

            fs.eMin = new Vector3(-10.7f, -12.6f, 0);
            fs.eMax = new Vector3(10.7f, 8f, 0);
            fs.Refresh();
                
            scrollView.ReloadData();
            panel_reward.SetActive(true);
            CalcAndSetRewardIcon();
        }

        if (!Popup.Visible) {
            Popup.Show();
        }
        scrollView.ReloadData();
    }

    /// <summary>
    /// Chooses the reward panel icon from the player's units of Data.highestMercTier. Fewer than 8
    /// shows that tier's unit token, e.g. tier Two with 3 units gives "itm_icon_token_unit2"; 8 or
    /// more shows the gem icon. A tier other than One to Four leaves the icon unchanged.
    /// </summary>
    private void CalcAndSetRewardIcon()
    {
        Saga.Common.Tier tier = Data.highestMercTier;
        var units = PlayerData.PlayerUnits.units.FindAll(obj => obj.Tier == tier);

        if (units.Count < 8) {
            ALTEVEL.Utils.printFormat("BuyPremium as Reward will receive unit of tier {0}!", tier);
            switch (tier) {
                case Saga.Common.Tier.One:
                    ALTEVEL.Utils.SetSplitSprite(rewardIcon, ALTEVEL.Utils.GetSpriteIconByItemType("itm_icon_token_unit", Saga.Common.RewardItemType.Unit));
                    break;
                case Saga.Common.Tier.Two:
                    ALTEVEL.Utils.SetSplitSprite(rewardIcon, ALTEVEL.Utils.GetSpriteIconByItemType("itm_icon_token_unit2", Saga.Common.RewardItemType.Unit));
                    break;
                case Saga.Common.Tier.Three:
                    ALTEVEL.Utils.SetSplitSprite(rewardIcon, ALTEVEL.Utils.GetSpriteIconByItemType("itm_icon_token_unit3", Saga.Common.RewardItemType.Unit));
                    break;
                case Saga.Common.Tier.Four:
                    ALTEVEL.Utils.SetSplitSprite(rewardIcon, ALTEVEL.Utils.GetSpriteIconByItemType("itm_icon_token_unit4", Saga.Common.RewardItemType.Unit));
                    break;
            }
        }
        else {
            ALTEVEL.Utils.printFormat("BuyPremium as Reward will receive gems!");
            ALTEVEL.Utils.SetSplitSprite(rewardIcon, ALTEVEL.Utils.GetSpriteIconByItemType("itm_icon_curr_gem", Saga.Common.RewardItemType.Unit));
        }
    }

    #endregion

    /// <summary>
    /// Switches the tab, title and icons to mode, then loads data on the first call, queries
    /// inventory when billing is ready, or just shows the popup otherwise.
    /// </summary>
    public void Show(Mode mode = Mode.Gems)
    {
        print("BuyPremium.Show mode : " + mode);
        this.mode = mode;

        // Each tab switch starts the list from the top.
        scrollView.SetScrollToItem(0);

        bt_cgems.Highlighted = mode == Mode.Gems;
        bt_ckeys.Highlighted = mode == Mode.Keys;
        bt_cdeals.Highlighted = mode == Mode.Deals;

        switch (mode) {
            case Mode.Gems:
                lb_title.text = LocalLang.findTextWithStringId("buy_premium_lb_title");
                icon_gems.SetActive(true);
                icon_keys.SetActive(false);
                break;
            case Mode.Keys:
                lb_title.text = LocalLang.findTextWithStringId("buy_premium_lb_title1");
                icon_gems.SetActive(false);
                icon_keys.SetActive(true);
                break;
            case Mode.Deals:
                lb_title.text = LocalLang.findTextWithStringId("buy_premium_lb_title2");
                icon_gems.SetActive(true);
                icon_keys.SetActive(false);
                break;
        }

        // Logs the screen only when the popup opens, not when switching tabs while it is visible;
        // Keys, for example, logs "popup_buy_keys".
        if (!Popup.Visible) {
            GoogleAnaliticsComponent.Instance.LogScreen("popup_buy_" + mode.ToString().ToLower());
        }

        print("BuyPremium.Show initialized : " + _isInitialized + " ,data null : " + (Data == null));
        if (Data == null) {

            // The loading screen stays up until a branch below or a billing event hides it.
            BuyPremiumPopUpLoadingScreen.self.Show(LocalLang.findTextWithStringId("iap_lb_title"), LocalLang.findTextWithStringId("iap_lb_desc_get"));

            UnifiedRequest.Instance.AppendInputField(InputParam.PlayerID, PlayerInfo.sharedInstance.playerId.ToString());
            UnifiedRequest.Instance.AppendRequest(RequestMode.GemPacks);

            // Clears only the Resend flag with a bitwise AND-NOT, keeping the other request
            // options.
            UnifiedRequest.Instance.Options &= ~SagaRequest.Options.Resend;

            UnifiedRequest.Instance.Send(delegate(DBOutput data) {

                // Only gem packs get Cost replaced by CostAnalitics here; key and deal packs keep
                // the server cost until the inventory supplies store prices.
                Data = data.GemPacks;

                // Fix google bug with cost 2 times bigger
                for (int i = 0; i < Data.GemPacks.Count; i++) {
                    Data.GemPacks[i].Cost = Data.GemPacks[i].CostAnalitics;
                }

                scrollView.ReloadData();
                // SKUs are registered only on the first response, so MapSKU never runs twice for
                // the same load.
                if(skus == null)
                {
                    // Load skus 
                    var skuList = new List<string>();
                    for (int i = 0; i < Data.GemPacks.Count; i++) {
                        MapSKU(Data.GemPacks[i].SKU, skuList);
                    }
                    for (int i = 0; i < Data.KeyPacks.Count; i++) {
                        MapSKU(Data.KeyPacks[i].SKU, skuList);
                    }
                    for (int i = 0; i < Data.DealPacks.Count; i++) {
                        MapSKU(Data.DealPacks[i].SKU, skuList);
                    }
                    // Order is all gem SKUs, then key SKUs, then deal SKUs;
                    // queryInventorySucceededEvent walks them in this order.
                    skus = skuList.ToArray();

                    print("request skus : " + string.Join(",", skus));

                    // On these platforms the loading screen stays up until billingSupportedEvent
                    // hides it and calls Show again; elsewhere, such as in the editor, the popup
                    // opens with server prices and no store.
                    if (Application.platform == RuntimePlatform.Android
                        || Application.platform == RuntimePlatform.IPhonePlayer
                        || Application.platform == RuntimePlatform.WP8Player) {
                        InitInAppsOnce();
                    }
                    else {
                        BuyPremiumPopUpLoadingScreen.self.Hide();
                        Debug.LogError("InApps NOT supported! Wrong platform : " + Application.platform);
                        showPopup();
                    }
                }
                else
                {
                    // No store stuff
                    BuyPremiumPopUpLoadingScreen.self.Hide();
                    showPopup();
                }
            });
        }
        else {
            // If plugin initiated
            if (_isInitialized) {
                // The popup itself is opened later by queryInventorySucceededEvent if it is not
                // visible yet.
                scrollView.SetScrollToItem(0);
                scrollView.ReloadData();
                QueryInventory();
            }
            else {
                // Data is loaded but billing is not ready, so the list shows server prices.
                showPopup();
            }
        }
    }

    /// <summary>
    /// Buys the pack at index in the current mode's list after a confirmation. purchaseCost is the
    /// price and currency joined by a space, e.g. "4.99 USD"; under Mode.None both stay null.
    /// </summary>
    public void PurchaseAndValidateForIndex(int index)
    {
        string buySKU = null;
        string purchaseCost = null;

        switch (mode) {
        case Mode.Gems:
            buySKU = Data.GemPacks[index].SKU;
            purchaseCost = Data.GemPacks[index].Cost +  " " + Data.GemPacks[index].Currency;
            break;
        case Mode.Keys:
            buySKU = Data.KeyPacks[index].SKU;
            purchaseCost = Data.KeyPacks[index].Cost +  " " + Data.KeyPacks[index].Currency;
            break;
        case Mode.Deals:
            buySKU = Data.DealPacks[index].SKU;
            purchaseCost = Data.DealPacks[index].Cost +  " " + Data.DealPacks[index].Currency;
            break;
        }

        // Dev mode
        buyAsDev = Debug.isDebugBuild && Input.touchCount == 2;
        // Dev mode applies only in debug builds when two fingers touch the screen; it switches the
        // request flags and appends "??" to the confirm title.
        UnifiedRequest.Instance.OverrideSendMode = buyAsDev;
        UnifiedRequest.Instance.SendAsDev = buyAsDev;
        lb_purchase_confirm_title.text = LocalLang.findTextWithStringId("pop_confirm_buy_lb_title") + (UnifiedRequest.Instance.SendAsDev ? "??" : string.Empty);

        GoogleAnaliticsComponent.Instance.LogEvent("iap", "tap_to_purchase", buySKU, 0);

        // Only a confirmed tap starts the store purchase, with an empty payload; the result comes
        // back through purchaseSucceededEvent or purchaseFailedEvent, and a cancel does nothing.
        PurchaseConfirmPopup.self.Show(PurchaseConfirmPopup.Currency.None, purchaseCost, delegate (bool b)
        {
                if (b)
                {
                    BuyPremiumPopUpLoadingScreen.self.Show(LocalLang.findTextWithStringId("iap_lb_title"), LocalLang.findTextWithStringId("iap_lb_desc_validate"));
                    OnePF.OpenIAB.purchaseProduct(buySKU, string.Empty);
                }
            }
        );
    }

    /// <summary>
    /// Shows a rewarded ad. After a successful view it sends a validation request for "gems10" with
    /// no store purchase behind it, so on_validated takes its SKU from getFreeGems.
    /// </summary>
    public void GetFreeGems()
    {
        AdsManager.Instance.ShowAd(delegate(bool b) {
            if (b) {
                getFreeGems = true;
                // Just increase counter
                PlayerData.AppendRequestRewardVideoTimers();

                UnifiedRequest.Instance.AppendRequest(RequestMode.GemPackValidate);
                UnifiedRequest.Instance.AppendInputField(InputParam.PlayerID, PlayerInfo.sharedInstance.playerId.ToString());
                UnifiedRequest.Instance.AppendInputField(InputParam.PurchaseField1, R.GetStoreID.ToString());
                UnifiedRequest.Instance.AppendInputField(InputParam.PurchaseField2, "gems10");
                UnifiedRequest.Instance.AppendInputField(InputParam.RewardingVideoParam, RewardingVideoType.IAPShopFreeGems);

                UnifiedRequest.Instance.Send(on_validated);
            }
        }, RewardingVideoType.IAPShopFreeGems);
    }

    #region InApps delegates

    // Native platform : billing supported
    private void billingSupportedEvent()
    {
        // Calls Show with the current mode; Data is already set by then, so Show goes on to the
        // inventory query.
        _isInitialized = true;
        print("IAP : billingSupportedEvent, store : " + R.GetStoreID);
        BuyPremiumPopUpLoadingScreen.self.Hide();

        // Show data loaded in Request
        Show(mode);
    }

    // Native platform : billing NOT supported
    private void billingNotSupportedEvent(string error)
    {
        // Only logs the error.
        print("IAP[" + R.GetStoreID + "] : billingNotSupportedEvent: " + error);
    }

    /// <summary>
    /// For each SKU, finds its pack in gems, then keys, then deals, and copies the store price when
    /// there is one. SKUs the store does not list remove their pack. Only the first pending
    /// purchase is validated; its consume triggers a new query, which handles the next one.
    /// </summary>
    private void queryInventorySucceededEvent(OnePF.Inventory inventory)
    {
        print("IAP : queryInventorySucceededEvent: " + inventory);

        Mode eMode = Mode.None;

        for (int i = 0; i < skus.Length; i++) {

            var skuDetails = inventory.GetSkuDetails(skus[i]);

            var pack = Data.GemPacks.Find( delegate(GemsPack obj) { return obj.SKU.Equals(skus[i]); } );

            if (pack != null) {
                eMode = Mode.Gems;
            }
            else {
                pack = Data.KeyPacks.Find( delegate(GemsPack obj) { return obj.SKU.Equals(skus[i]); } );
                if (pack != null) {
                    eMode = Mode.Keys;
                }
                else {
                    pack = Data.DealPacks.Find( delegate(DealPack obj) { return obj.SKU.Equals(skus[i]); } ) as GemsPack;
                    if (pack != null) {
                        eMode = Mode.Deals;
                    }
                }
            }

            if (skuDetails != null) {

                float cost = 0;
                // The parse result is ignored; a failed parse leaves cost at 0. For example,
                // "4.99" with currency "EUR" sets Cost 4.99 and "EUR", while an empty price falls
                // back to CostAnalitics and "USD".
                float.TryParse(skuDetails.PriceValue, out cost);
                if (cost > 0 && !string.IsNullOrEmpty(skuDetails.CurrencyCode)) {
                    pack.Cost = cost;
                    pack.Currency = skuDetails.CurrencyCode;
                }
                else {
                    // Fix google bug with prices 2x bigger
                    pack.Cost = pack.CostAnalitics;
                    pack.Currency = "USD";
                }
            }
            else {
                // No data for sku - remove pack from list
                switch (eMode) {
                    case Mode.Gems:
                        // "gems10" is delivered through GetFreeGems rather than the store, so it
                        // stays listed while the ads manager is initialized.
                        if (pack.SKU.Equals("gems10")) {
                            if (!AdsManager.Instance.IsInitialized) {
                                Data.GemPacks.Remove(pack);
                            }
                        }
                        else {
                            Data.GemPacks.Remove(pack);
                        }
                        break;
                    case Mode.Keys:
                        Data.KeyPacks.Remove(pack);
                        break;
                    case Mode.Deals:
                        Data.DealPacks.Remove(pack as DealPack);
                        break;
                }
            }
        }

        // Kept so on_validated can check whether the validated SKU is still a pending purchase
        // that must be consumed.
        _inventory = inventory;

        List<OnePF.Purchase> allPurchases = _inventory.GetAllPurchases();
        if (allPurchases.Count > 0) {
            ValidatePurchase(allPurchases[0]);
        }
        else {
            BuyPremiumPopUpLoadingScreen.self.Hide();
            // Opens the popup on the first successful query, otherwise redraws the rows with the
            // new prices.
            if (Popup.Visible == false) {
                showPopup();
            }
            else {
                scrollView.ReloadData();
            }
        }
    }

    private void queryInventoryFailedEvent(string error)
    {
        print("IAP : queryInventoryFailedEvent: " + error);
        BuyPremiumPopUpLoadingScreen.self.Hide();
    }

    /// <summary>
    /// For the Google store the inventory is queried again, and queryInventorySucceededEvent
    /// validates the purchase with a fresh _inventory; Amazon, Samsung and iOS validate directly,
    /// with consumption depending on the inventory held from the last query.
    /// </summary>
    private void purchaseSucceededEvent(OnePF.Purchase purchase)
    {
        print("IAP : purchaseSucceededEvent[" + R.GetStoreID + "] purchase : " + purchase.Serialize());

        switch (Application.platform) {
            case RuntimePlatform.Android:
                switch (R.GetStoreID) {
                    case StoreID.Amazon:
                            ValidatePurchase(purchase);
                            break;
                    case StoreID.Samsung:
                            ValidatePurchase(purchase);
                            break;
                    case StoreID.Google:
                            QueryInventory();
                            break;
                }
                break;
            case RuntimePlatform.IPhonePlayer:
                ValidatePurchase(purchase);
                break;
        }
    }

    private void purchaseFailedEvent(int errorCode, string errorMessage)
    {
        print(" IAP : purchaseFailedEvent: " + errorMessage);
        // purchase is the field set by the last ValidatePurchase, not the purchase that just
        // failed; it is "unknown" when nothing was validated yet.
        GoogleAnaliticsComponent.Instance.LogEvent("iap", "purchase_canceled", (purchase == null) ? "unknown" : purchase.Sku);
        BuyPremiumPopUpLoadingScreen.self.Hide();

        // QueryInventory be sure to not stuck in unvalidated purchase
        QueryInventory();
    }

    /// <summary>
    /// Re-querying after a consume either validates the next pending purchase or refreshes the
    /// list.
    /// </summary>
    private void consumePurchaseSucceededEvent(OnePF.Purchase purchase)
    {
        print("IAP : consumePurchaseSucceededEvent: " + purchase.Sku);
        QueryInventory();
    }

    private void consumePurchaseFailedEvent(string error)
    {
        print("IAP : consumePurchaseFailedEvent: " + error);
        BuyPremiumPopUpLoadingScreen.self.Hide();
        QueryInventory();
    }

    private void transactionRestoredEvent(string transaction)
    {
        print("IAP : transactionRestoredEvent: " + transaction);
    }

    private void restoreSucceededEvent()
    {
        print("IAP : restoreSucceededEvent.");
        // A finished iOS restore is followed by the normal inventory query for all SKUs.
        OnePF.OpenIAB.queryInventory(skus);
    }

    private void restoreFailedEvent(string error)
    {
        print("IAP : restoreFailedEvent: " + error);
        BuyPremiumPopUpLoadingScreen.self.Hide();
    }

    #endregion

    #region Requests

    /// <summary>
    /// Last purchase handed to ValidatePurchase; read by on_validated, which consumes it, and by
    /// purchaseFailedEvent for analytics.
    /// </summary>
    private OnePF.Purchase purchase;

    /// <summary>
    /// Sends the store's proof of purchase to the server as a GemPackValidate request: player ID
    /// and store ID, then the original JSON and signature for Google or Amazon, the token for
    /// Samsung, and the receipt on iOS. The answer goes to on_validated.
    /// </summary>
    private void ValidatePurchase(OnePF.Purchase purchase)
    {
        this.purchase = purchase;

        BuyPremiumPopUpLoadingScreen.self.Show(LocalLang.findTextWithStringId("iap_lb_title"), LocalLang.findTextWithStringId("iap_lb_desc_validate"));

        UnifiedRequest.Instance.AppendRequest(RequestMode.GemPackValidate);
        UnifiedRequest.Instance.AppendInputField(InputParam.PlayerID, PlayerInfo.sharedInstance.playerId.ToString());
        UnifiedRequest.Instance.AppendInputField(InputParam.PurchaseField1, R.GetStoreID.ToString());

        switch (Application.platform) {
            case RuntimePlatform.Android:
                switch (R.GetStoreID) {
                    case StoreID.Google:
                            UnifiedRequest.Instance.AppendInputField(InputParam.PurchaseField2, purchase.OriginalJson);
                            UnifiedRequest.Instance.AppendInputField(InputParam.PurchaseField3, purchase.Signature);
                            break;
                    case StoreID.Amazon:
                        UnifiedRequest.Instance.AppendInputField(InputParam.PurchaseField2, purchase.OriginalJson);
                        UnifiedRequest.Instance.AppendInputField(InputParam.PurchaseField3, purchase.Signature);
                        break;
                    case StoreID.Samsung:
                        UnifiedRequest.Instance.AppendInputField(InputParam.PurchaseField2, purchase.Token);
                        break;
                }
                break;
            case RuntimePlatform.IPhonePlayer:
                UnifiedRequest.Instance.AppendInputField(InputParam.PurchaseField2, purchase.Receipt);
                break;
        } 

        UnifiedRequest.Instance.Options &= ~SagaRequest.Options.Resend;

        UnifiedRequest.Instance.Send(on_validated);
    }

    /// <summary>
    /// Handles the server's validation answer. If it is valid, it grants the pack for the current
    /// mode and then any extra reward the server returns. In every case it hides the loading screen
    /// and consumes the purchase when the stored inventory still holds its SKU.
    /// </summary>
    private void on_validated(DBOutput data)
    {
        string sku = getFreeGems ? "gems10" : SkuForStoreSku(purchase.Sku);
        getFreeGems = false;

        print("On Validate: " + data.GemPackValidate.Valid + " ,sku : " + sku);

        if (data.GemPackValidate.Valid) {

            LastBoughtGems = 0;

            switch (mode) {
            case Mode.Gems:
                // The counter is increased before the check below, so the very first gem purchase
                // sees 1 and logs the first-time event.
                UserPrefs.SetIntWithKey(UserPrefsKey.key_gems_purchase_count, UserPrefs.GetIntByKey(UserPrefsKey.key_gems_purchase_count) + 1);
                UserPrefs.SetBoolWithKey(UserPrefsKey.key_first_purchase_for_gems_after_buy_gems, true);

                GemsPack pack = Data.GemPacks.Find( delegate(GemsPack obj) { return obj.SKU.Equals(sku); } );

                if (del_OnBuyValid != null) {
                    del_OnBuyValid(mode, pack.GemsCount);
                }

                if (UserPrefs.GetIntByKey(UserPrefsKey.key_gems_purchase_count) == 1) {
                    GoogleAnaliticsComponent.Instance.LogEvent("iap", "purchase_first_time" + (buyAsDev ? "_debug" : string.Empty), sku, pack.GemsCount);
                }
                GoogleAnaliticsComponent.Instance.LogEvent("iap", "purchase" + (buyAsDev ? "_debug" : string.Empty), sku, pack.GemsCount);

                if (!UserPrefs.GetBoolWithKey(UserPrefsKey.key_did_purchase_gems_this_level)) {
                    UserPrefs.SetBoolWithKey(UserPrefsKey.key_did_purchase_gems_this_level, true);
                    GoogleAnaliticsComponent.Instance.LogEvent("iap", "purchase_first_time_level" + (buyAsDev ? "_debug" : string.Empty), "level_" + (AETopMenu.self == null ? "0" : AETopMenu.self.Info.level.ToString()));
                }
                GoogleAnaliticsComponent.Instance.LogEvent("currency_gems", "given", sku, pack.GemsCount);

                LastBoughtGems = pack.GemsCount;
                AllBoughtGems += LastBoughtGems;

                // Update UI
                if (AETopMenuGems.self != null) {
                    print("AETopMenuGems.self.Gems : [" + AETopMenuGems.self.Gems + "], add gems : [" + pack.GemsCount + "]");
                    // Adds the pack to the gem count shown in the top menu; it does nothing when
                    // that menu is not present.
                    AETopMenuGems.self.UpdateGems(AETopMenuGems.self.Gems + pack.GemsCount, true);
                }

                // Add inf stamina
                if (sku.Equals(inappInfiniteStamina)) {
                    PlayerData.StatusBarInfo.HasInfiniteStamina = true;

                    // Remove from gems packs
                    Data.GemPacks.Remove(pack);
                    AETopMenuStamina.self.Refresh();
                }

                GoogleAnaliticsComponent.Instance.LogTransaction(sku + (buyAsDev ? "_debug" : string.Empty), "IAP", pack.CostAnalitics, 0, 0);

                break;
            case Mode.Keys:
                 // Keys mode neither increases the purchase counter nor sets LastBoughtGems or the
                 // top menu; its first-time event fires only if the counter is already 1.
                 pack = Data.KeyPacks.Find( delegate(GemsPack obj) { return obj.SKU.Equals(sku); } );

                if (del_OnBuyValid != null) {
                    del_OnBuyValid(mode, pack.GemsCount);
                }

                if (UserPrefs.GetIntByKey(UserPrefsKey.key_gems_purchase_count) == 1) {
                    GoogleAnaliticsComponent.Instance.LogEvent("iap", "purchase_first_time" + (buyAsDev ? "_debug" : string.Empty), sku, pack.GemsCount);
                }
                GoogleAnaliticsComponent.Instance.LogEvent("iap", "purchase" + (buyAsDev ? "_debug" : string.Empty), sku, pack.GemsCount);

                if (!UserPrefs.GetBoolWithKey(UserPrefsKey.key_did_purchase_gems_this_level)) {
                    UserPrefs.SetBoolWithKey(UserPrefsKey.key_did_purchase_gems_this_level, true);
                    GoogleAnaliticsComponent.Instance.LogEvent("iap", "purchase_first_time_level" + (buyAsDev ? "_debug" : string.Empty), "level_" + (AETopMenu.self == null ? "0" : AETopMenu.self.Info.level.ToString()));
                }

                GoogleAnaliticsComponent.Instance.LogTransaction(sku + (buyAsDev ? "_debug" : string.Empty), "IAP", pack.CostAnalitics, 0, 0);

                break;
            case Mode.Deals:

                UserPrefs.SetIntWithKey(UserPrefsKey.key_gems_purchase_count, UserPrefs.GetIntByKey(UserPrefsKey.key_gems_purchase_count) + 1);
                UserPrefs.SetBoolWithKey(UserPrefsKey.key_first_purchase_for_gems_after_buy_gems, true);

                // The deal is marked owned with daysPast 1, its timer reset to timeOnce and the
                // pick time set to local now, then its gems are added like a gem pack.
                pack = Data.DealPacks.Find( delegate(DealPack obj) { return obj.SKU.Equals(sku); } );

                (pack as DealPack).own = true;
                (pack as DealPack).daysPast = 1;
                (pack as DealPack).timeNext = (pack as DealPack).timeOnce;
                (pack as DealPack).lastDatePick = System.DateTime.Now;
                
                if (del_OnBuyValid != null) {
                    del_OnBuyValid(mode, pack.GemsCount);
                }

                if (UserPrefs.GetIntByKey(UserPrefsKey.key_gems_purchase_count) == 1) {
                    GoogleAnaliticsComponent.Instance.LogEvent("iap", "purchase_first_time" + (buyAsDev ? "_debug" : string.Empty), sku, pack.GemsCount);
                }
                GoogleAnaliticsComponent.Instance.LogEvent("iap", "purchase" + (buyAsDev ? "_debug" : string.Empty), sku, pack.GemsCount);

                if (!UserPrefs.GetBoolWithKey(UserPrefsKey.key_did_purchase_gems_this_level)) {
                    UserPrefs.SetBoolWithKey(UserPrefsKey.key_did_purchase_gems_this_level, true);
                    GoogleAnaliticsComponent.Instance.LogEvent("iap", "purchase_first_time_level" + (buyAsDev ? "_debug" : string.Empty), "level_" + (AETopMenu.self == null ? "0" : AETopMenu.self.Info.level.ToString()));
                }
                GoogleAnaliticsComponent.Instance.LogEvent("currency_gems", "given", sku, pack.GemsCount);

                LastBoughtGems = pack.GemsCount;
                AllBoughtGems += LastBoughtGems;

                // Update UI
                if (AETopMenuGems.self != null) {
                    print("AETopMenuGems.self.Gems : [" + AETopMenuGems.self.Gems + "], add gems : [" + pack.GemsCount + "]");
                    AETopMenuGems.self.UpdateGems(AETopMenuGems.self.Gems + pack.GemsCount, true);
                }

                GoogleAnaliticsComponent.Instance.LogTransaction(sku + (buyAsDev ? "_debug" : string.Empty), "IAP", pack.CostAnalitics, 0, 0);

                break;
            }

            // Add inventory reward
            if (data.GemPackValidate.unit != null) { // Means that it's a unit

                // Add unit as seeker
                NewSeekerManager.Instance.AddSeekerIDs(new string[] { data.GemPackValidate.unit.UnitID });

                SceneAdventures.self.CharAnim.delOnComplete += thx_for_purchase;
                SceneAdventures.self.CharAnim.ShowUnit(data.GemPackValidate.unit.Skin);

                // Add unit to list
                PlayerData.PlayerUnits.units.Add(data.GemPackValidate.unit);

            }
            else if (data.GemPackValidate.additionalGems != 0) { // Means that it's an Item

                // Builds a one-entry gem currency item whose count is the server's additionalGems
                // and shows it in the loot popup; the thanks popup follows when that popup hides.
                InventoryItemInfo itemInfo = new InventoryItemInfo();
                itemInfo.Id = System.Guid.NewGuid().ToString();
                itemInfo.itemID = "itm_gems";
                itemInfo.name = "lb_gems";
                itemInfo.description = "txt_drop_curr_r04_desc";
                itemInfo.icon = "itm_icon_curr_gem";
                itemInfo.itemCount = 1;
                itemInfo.itemType = Saga.Common.RewardItemType.Currency;
                itemInfo.currency = new Saga.Database.Entities.Item.CurrencyItemInfo();
                itemInfo.currency.currencyType = Saga.Common.CurrencyType.Gems;
                itemInfo.currency.count = data.GemPackValidate.additionalGems;

                InventoryItemInfoList invList = new InventoryItemInfoList();
                invList.Add(itemInfo);

                LootPopup.self.Show(invList);
                LootPopup.self.Pop.OnDidHide += thx_for_purchase;
            }
            else {
                // No extra reward, so the thanks popup opens at once.
                thx_for_purchase();
            }
        }
        else { // Something wrong
        }

        // Runs for both valid and invalid answers, so the loading screen never stays after
        // validation.
        BuyPremiumPopUpLoadingScreen.self.Hide();

        // Consuming triggers consumePurchaseSucceededEvent, which queries inventory again for
        // further pending purchases.
        if (_inventory != null && _inventory.HasPurchase(sku)) {
            print("OpenIAB.consumeProduct : " + purchase);
            OnePF.OpenIAB.consumeProduct(purchase);
        }
    }

    /// <summary>
    /// Final step of a valid purchase, reached from the unit animation, the loot popup or
    /// on_validated directly. Both handlers are removed since either may have been added, and
    /// removing a missing one has no effect. It then hides the reward panel, opens the thanks popup
    /// and plays a sound.
    /// </summary>
    private void thx_for_purchase()
    {
        SceneAdventures.self.CharAnim.delOnComplete -= thx_for_purchase;
        LootPopup.self.Pop.OnDidHide -= thx_for_purchase;

        Data.receivedFirstInappReward = true;

        // Refresh pouup
        showPopup();

        AEPopup.GetPopUpByID("thx_purchase").Show();

        AESoundManager.Instance.PlaySFX("buy_with_gold", false, 0);
    }

    #endregion
}
