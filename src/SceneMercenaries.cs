/*
 * Runs the mercenary shop scene: on entry it fetches the mercenary list and a countdown from the
 * server, shows one tier's units in a scroll view, and tracks units bought during the visit.
 * Buying deducts gems locally and records the unit in newUnitsIDs; the save request carrying them
 * is queued when the player leaves. Tier tabs, row buttons and the "buy_unit" popup all call back
 * through the static self instance, and a splash overlay hides the swap between the list and the
 * unit info view. Handlers added in Enter are removed in Exit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using Saga.Common;
using ALTEVEL;

public class SceneMercenaries : Chamber
{
	/// <summary>
	/// Shows a localized description for tiers Two to Five; its parent object is hidden for the
	/// others.
	/// </summary>
	public TextMeshPro lb_remark;
    /// <summary>
    /// Countdown text written each second by coUpdateTimer.
    /// </summary>
    public TextMeshPro lb_timer;
	/// <summary>
	/// Price label in the "buy_unit" popup, set each time the popup is about to show.
	/// </summary>
	public TextMeshPro lb_pop_merc_price;
	
    public AEScrollViewHandler scrollView;
    /// <summary>
    /// Shown instead of the scroll view once no tier has any unit left to buy.
    /// </summary>
    public GameObject placeholder;
    public SpriteRenderer receiveUnitIcon;
    
    public GameObject mainUI;
	public GameObject unitInfoUI;
	
    /// <summary>
    /// Unit picked from a row; read by the buy popup, DoHire and the unit info view, and cleared
    /// after the receive animation ends.
    /// </summary>
    [HideInInspector]
    public MercenaryInfo SelectedUnit;
    /// <summary>
    /// True when the max-level hire was chosen; selects unitPriceMax over unitPrice wherever a
    /// price is shown or charged.
    /// </summary>
    [HideInInspector]
    public bool SelectedUnitWithMaxLvl;
    
	/// <summary>
	/// Set in Awake and cleared in OnDestroy so rows, tabs and the leave handler reach the live
	/// scene.
	/// </summary>
	public static SceneMercenaries self;
	
	
    //-----------------------------
    //private
    //-----------------------------
    MercenaryInfoList unitsAllImutable = new MercenaryInfoList();
    /// <summary>
    /// This is the filtered list for the current tier and refreshUI clears and refills it, so the
    /// complete server list is kept separately in unitsAllImutable.
    /// </summary>
    MercenaryInfoList units = new MercenaryInfoList();    
    /// <summary>
    /// Units bought this visit; they are hidden from the list and sent together in the save request
    /// on leave.
    /// </summary>
    ItemIDCountList newUnitsIDs = new ItemIDCountList();
    
    /// <summary>
    /// While true, leaving the scene closes the unit info view instead.
    /// </summary>
    bool showUnitInfo;
    /// <summary>
    /// Holds the single unit's stats handed to AEUnitInfo.
    /// </summary>
    BattleSlots bs = new BattleSlots();
    
    Tier currentTier;
    /// <summary>
    /// Tier shown by the previous refresh; the remark is only restarted when the tier changes.
    /// </summary>
    Tier lastTier;
    
	#region UNITY
	
	protected override void Awake()
	{
		base.Awake();
		
		self = this;	
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
		
		self = null;
	}

	protected override void Start()
	{
        base.Start();
		
		// The scroll view pulls its row count and row contents from units through these callbacks.
		scrollView.del_ItemsCount = this.ItemsCount;
        scrollView.del_SetItemAtRow = this.SetItemAtRow;
	}
	
	/// <summary>
	/// Milliseconds remaining as received from the server; coUpdateTimer counts it down.
	/// </summary>
	long timeLeft;
	protected override void Enter()
	{
		// All visit state is reset here because bought units and the selection are kept per visit.
		units.Clear();
        newUnitsIDs.Clear();
		showUnitInfo = false;
		
		bs.Clear();
		
        scrollView.gameObject.SetActive(true);
        placeholder.SetActive(false);
        
		unitInfoUI.SetActive(false);
        
        #region tabs
        currentTier = Tier.One;
        // lastTier differs from the starting tier, so a first refresh that stays on tier One still
        // sets up the remark panel.
        lastTier = Tier.Eight;
        #endregion tabs
        
        // Assigned rather than added, so each entry replaces the previous leave handler.
        AETopMenu.OnLeaveSceneDelegated = delegate() {
			// on leave scene request
			
			if (showUnitInfo)
			{
				// Leaving from the unit info view only returns to the list, through the splash.
				self.ShowUnitInfo(false);
			}
            else
            {
			    // With purchases, each bought unit is logged for analytics, with its price looked
			    // up in the full list by ID, and registered as new before the save is queued.
			    if (newUnitsIDs.Count != 0)
			    {	    
                    for(int i=0; i<newUnitsIDs.Count; i++)
                    {
                        GoogleAnaliticsComponent.Instance.LogEvent(
		                "currency_gems",
		                "spent",
 		                newUnitsIDs[i].id,
		                unitsAllImutable.Find(obj => obj.UnitID.ToString().Equals(newUnitsIDs[i].id)).unitPrice
		                );
                        
                        GA.FirstPurchaseForGemsAndAfterGemsPurchase(newUnitsIDs[i].id, 0);
                            
                        NewSeekerManager.Instance.AddSeekerIDs(new string[]{newUnitsIDs[i].id});
                    }
                    
                    // The save request carries the bought IDs, and its completion callback updates
                    // the player's stored mercenary IDs from the reply.
                    UnifiedRequest.Instance.AppendRequest(RequestMode.MercenariesSave);
                    UnifiedRequest.Instance.AppendInputField(InputParam.BuyUnits, newUnitsIDs);                     
					UnifiedRequest.Instance.OnComplete((data) => { PlayerData.Mercenaries_UpdateUnitsIDs(data.SavedMercs); });
					
				    Utils.LoadLastLevel();
				}
				else
				{
					Utils.LoadLastLevel();
				}
            }
			
		};
		
		// When the receive animation ends, the list is refreshed so the bought unit drops out.
		SceneAdventures.self.CharAnim.delOnComplete += pop_receive_unit_on_did_hide;
        
        SplashOverlay.self.OnSplashFull += on_splash;
        
        // Closing the premium purchase popup reloads the visible rows.
        BuyPremiumPopUp.Instance.Popup.OnDidHide += scrollView.ReloadData;
        
        AEPopup.GetPopUpByID("buy_unit").OnWillShow += pop_buy_unit_on_will_show;
        
        // The list request runs inside the top menu's data request, and finilize is called only
        // after the reply has been applied.
        AETopMenu.self.RequestData((finilize) =>
        {
            UnifiedRequest.Instance.AppendRequest(RequestMode.Mercenaries);
            UnifiedRequest.Instance.Send((data) => 
            {
                unitsAllImutable = new MercenaryInfoList();
                unitsAllImutable.AddRange(data.Mercenaries.mercenaries);
                
                units = data.Mercenaries.mercenaries;
                
                timeLeft = data.Mercenaries.timeLeft;
                StartCoroutine("coUpdateTimer");
                
                Utils.print(" =========>>>> timeLeft : " + timeLeft);
                
		        // base.Enter runs only once the reply is in, with the lists already filled.
		        base.Enter();
                
		        refreshUI();
                
                finilize();
            });
        });
	}
	
	/// <summary>
	/// Removes the same four handlers Enter added, so entering again does not register them twice.
	/// </summary>
	protected override void Exit()
	{
		SceneAdventures.self.CharAnim.delOnComplete -= pop_receive_unit_on_did_hide;
        
        SplashOverlay.self.OnSplashFull -= on_splash;
        
        BuyPremiumPopUp.Instance.Popup.OnDidHide -= scrollView.ReloadData;
        
        AEPopup.GetPopUpByID("buy_unit").OnWillShow -= pop_buy_unit_on_will_show;
        
        base.Exit();
	}
    
    #endregion UNITY
    
    
    #region DELEGATES
    
    int ItemsCount()
    {
        return units.Count;
    }
    
    /// <summary>
    /// index is a position in units, the list for the current tier.
    /// </summary>
    void SetItemAtRow(GameObject item, int index)
    {
        item.GetComponent<MercenariesUIItem>().SetUnit(units[index]);
    }
    
    #endregion DELEGATES    
	
	#region MAIN METHODS
	/// <summary>
	/// Rebuilds units for currentTier from the full list, skipping units bought this visit, and
	/// notes which tiers still have any unit. If the chosen tier is empty but another is not, it
	/// switches tier and runs again; if none has units, it shows the placeholder and sets tier
	/// Zero. It then updates tab states and, on a tier change, the remark.
	/// </summary>
	void refreshUI()
	{
        units.Clear();
        
        // Each tier starts false and turns true as soon as one unbought unit of it is seen.
        Dictionary<Tier, bool> tiersWithUnits = new Dictionary<Tier, bool>() 
        {
            {Tier.One, false},
            {Tier.Two, false},
            {Tier.Three, false},
            {Tier.Four, false},
            {Tier.Five, false},
            {Tier.Six, false},
            {Tier.Seven, false},
            {Tier.Eight, false}
        };
        
        for(int i=0; i<unitsAllImutable.Count; i++)
        {
            MercenaryInfo mi = unitsAllImutable[i];
            
            // Bought units are skipped before their tier is marked, so a tier whose units were all
            // bought counts as empty.
            if (newUnitsIDs.Find(obj => obj.id.Equals(mi.UnitID)) != null)
                continue;
            
            tiersWithUnits[mi.Tier] = true;
            
            if (mi.Tier == currentTier)
            {
                units.Add(mi);
            }
        }
        
        if (tiersWithUnits.ContainsValue(true))
        {
            // Example: on tier Three with its only unit just bought, units ends empty while tier
            // Five is still true, so currentTier becomes the first true tier found and refreshUI
            // runs again; that run finds a unit, so the recursion stops after one step.
            if (units.Count == 0)
            {
                foreach(KeyValuePair<Tier, bool> kvp in tiersWithUnits)
                {
                    if (kvp.Value == true)
                    {
                        currentTier = kvp.Key;
                        refreshUI();
                        return;
                    }
                }
            }
            
            // Tabs of empty tiers are turned off and only the current tier's tab is highlighted.
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier1).Active = tiersWithUnits[Tier.One];
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier2).Active = tiersWithUnits[Tier.Two];
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier3).Active = tiersWithUnits[Tier.Three];
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier4).Active = tiersWithUnits[Tier.Four];
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier5).Active = tiersWithUnits[Tier.Five];
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier6).Active = tiersWithUnits[Tier.Six];
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier7).Active = tiersWithUnits[Tier.Seven];
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier8).Active = tiersWithUnits[Tier.Eight];
            
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier1).Highlighted = currentTier == Tier.One;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier2).Highlighted = currentTier == Tier.Two;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier3).Highlighted = currentTier == Tier.Three;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier4).Highlighted = currentTier == Tier.Four;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier5).Highlighted = currentTier == Tier.Five;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier6).Highlighted = currentTier == Tier.Six;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier7).Highlighted = currentTier == Tier.Seven;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier8).Highlighted = currentTier == Tier.Eight;
            
            // Jumps back to the first row before the rows are reloaded.
            scrollView.SetScrollToItem(0);
            scrollView.ReloadData();
        }
        else
        {
            scrollView.gameObject.SetActive(false);
            placeholder.SetActive(true);
            
            // Zero matches none of the checks below, so no tab stays highlighted.
            currentTier = Tier.Zero;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier1).Active = false;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier2).Active = false;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier3).Active = false;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier4).Active = false;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier5).Active = false;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier6).Active = false;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier7).Active = false;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier8).Active = false;       
             
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier1).Highlighted = currentTier == Tier.One;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier2).Highlighted = currentTier == Tier.Two;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier3).Highlighted = currentTier == Tier.Three;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier4).Highlighted = currentTier == Tier.Four;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier5).Highlighted = currentTier == Tier.Five;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier6).Highlighted = currentTier == Tier.Six;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier7).Highlighted = currentTier == Tier.Seven;
            MercenariesButton.FindByAction(MercenariesButton.Action.ShowTier8).Highlighted = currentTier == Tier.Eight;
        }

        if (currentTier != lastTier)
        {
        	// StopCoroutine with a name stops only coroutines started by name, which is why
        	// coRemark is started with StartCoroutine("coRemark", ...).
        	StopCoroutine("coRemark");
	        switch(currentTier)
	        {
	            case Tier.Two : 
	            	lb_remark.transform.parent.gameObject.SetActive(true);
	            	StartCoroutine("coRemark", "txt_mercenray_t2_desc"); 
	            break;
	            
	            case Tier.Three : 
	            	lb_remark.transform.parent.gameObject.SetActive(true);
	            	StartCoroutine("coRemark", "txt_mercenray_t3_desc"); 
	            break;
	            
	            case Tier.Four : 
	            	lb_remark.transform.parent.gameObject.SetActive(true);
	            	StartCoroutine("coRemark", "txt_mercenray_t4_desc"); 
	            break;
	            
	            case Tier.Five : 
	            	lb_remark.transform.parent.gameObject.SetActive(true);
	            	StartCoroutine("coRemark", "txt_mercenray_t5_desc"); 
	            break;
	                            
	            default: 
	            	lb_remark.transform.parent.gameObject.SetActive(false);
	            break;
	        }
        }
        
		lastTier = currentTier;
	}	
	#endregion MAIN METHODS
    
   
    #region DELEGATES
    
    /// <summary>
    /// Runs when the splash overlay fully covers the screen, so the switch between list and unit
    /// info happens out of sight; the direction follows the flag set by ShowUnitInfo.
    /// </summary>
    void on_splash()
    {
        if (showUnitInfo)
        {
            unitInfoUI.SetActive(true);
            bs.Clear();
			// Stats are recomputed for SelectedUnit on each opening and passed as the only entry,
			// index 0.
			bs.Add(BattleHandlerGenerator.self.BattleCalc.calcStatsSingle(SelectedUnit));
			AEUnitInfo.self.gameObject.SetActive(true);
            AEUnitInfo.self.SetUnitsInfo(bs, 0);
            mainUI.SetActive(false);
        }
        else
        {
            AEUnitInfo.self.gameObject.SetActive(false);
            unitInfoUI.SetActive(false);
            mainUI.SetActive(true);
        }
    }
	
	/// <summary>
	/// Fires after the receive animation started by DoHire; the refresh removes the bought unit
	/// from the list.
	/// </summary>
	void pop_receive_unit_on_did_hide()
	{
		refreshUI();
        SelectedUnit = null;
	}
    
    /// <summary>
    /// Reads the selection stored by the row's hire click, so SelectedUnit must be set before the
    /// popup shows.
    /// </summary>
    void pop_buy_unit_on_will_show()
    {
		lb_pop_merc_price.text = (SelectedUnitWithMaxLvl ? SelectedUnit.unitPriceMax : SelectedUnit.unitPrice).ToString();
	}
    
    /// <summary>
    /// Turns timeLeft from milliseconds into zero-padded hours, minutes and seconds once a second.
    /// Example: 3,725,000 ms is 3725 s, giving h = 1 with 125 s left, then m = 2 and s = 5, shown
    /// as 01:02:05 with coloured colons. Once timeLeft drops below zero the text is cleared.
    /// </summary>
    IEnumerator coUpdateTimer()
    {
	    while (timeLeft >= 0)
	    {
			int total = (int)(timeLeft * 0.001f);
			
			// Integer division already floors, and hours have no cap, so they can exceed two
			// digits.
			int h = Mathf.FloorToInt(total/60/60);
			total -= (h*60*60);
			
			int m = Mathf.FloorToInt(total/60);
			total -= (m*60);
			
			int s = total;
			
            lb_timer.text = string.Format("{0}<#ffc000>:</color>{1}<#ffc000>:</color>{2}", (h < 10)? "0"+h : h.ToString(), (m < 10) ? "0"+m : m.ToString(), (s < 10) ? "0"+s : s.ToString());
        
	        yield return new WaitForSeconds(1);
	        
	        // The count drops a fixed second per wait rather than reading a clock.
	        timeLeft -= 1000;//1sec
	    }
        
        lb_timer.text = string.Empty;       
    }
    
    /// <summary>
    /// Sets the remark text, then calls Fade on it at once with false and zero time, and again a
    /// quarter second later with true and 1.5.
    /// </summary>
    IEnumerator coRemark(string tid)
    {
    	char[] text = LocalLang.findTextWithStringId(tid).ToCharArray();
		lb_remark.text = new string(text);
		ALTEVEL.Utils.Fade(lb_remark.transform, false, 0f, 0f, true);
		
		yield return new WaitForSeconds(0.25f);
		ALTEVEL.Utils.Fade(lb_remark.transform, true, 1.5f, 0f, true);
    }
    #endregion DELEGATES    
	
    /// <summary>
    /// Only sets the flag and starts a half-second splash; on_splash does the actual swap.
    /// </summary>
    public void ShowUnitInfo(bool show)
    {
        showUnitInfo = show;
        SplashOverlay.self.Splash(0.5f);
    }
    
	/// <summary>
	/// Handles the tier tabs and the buy popup's confirm and cancel buttons.
	/// </summary>
	public void ButtonClick(MercenariesButton.Action action)
	{
		switch (action)
		{
            case MercenariesButton.Action.CancelHire:      
            AEPopup.GetPopUpByID("buy_unit").Hide();
            break;
            
            case MercenariesButton.Action.DoHire:
            AEPopup.GetPopUpByID("buy_unit").Hide();
            // Gems are deducted locally with the same price choice the popup showed; the purchase
            // goes to the server in the save queued on leave.
            AETopMenuGems.self.UpdateGems(AETopMenuGems.self.Gems-(SelectedUnitWithMaxLvl ? SelectedUnit.unitPriceMax : SelectedUnit.unitPrice), false);
            // The flag records whether the max-level price was paid and travels with the ID in the
            // save request.
            newUnitsIDs.Add(new ItemIDCount(SelectedUnit.UnitID, 0, SelectedUnitWithMaxLvl));  
            
            PlayerData.PlayerUnits.units.Add(SelectedUnit);
			
            SceneAdventures.self.CharAnim.ShowUnit(SelectedUnit.Skin, true, ReceiveCharAnim.HideMode.Dismiss);
            
            // This event logs a value of 1; the event carrying the unit's price is sent on leave.
            GoogleAnaliticsComponent.Instance.LogEvent(
		                "currency_gems",
		                "spent",
 		                SelectedUnit.UnitID,
 		                1
		                );
            
            break;	
            
            case MercenariesButton.Action.ShowTier1:
            // Choosing the tier already shown returns early, so the list is not reset to its first
            // row.
            if (currentTier == Tier.One) return;
            currentTier = Tier.One;
            refreshUI();
            break;

            case MercenariesButton.Action.ShowTier2:
            currentTier = Tier.Two;
            refreshUI();
            break;

            case MercenariesButton.Action.ShowTier3:
            if (currentTier == Tier.Three)return;
            currentTier = Tier.Three;
            refreshUI();
            break;

            case MercenariesButton.Action.ShowTier4:
            if (currentTier == Tier.Four) return;
            currentTier = Tier.Four;
            refreshUI();
            break;
            
            case MercenariesButton.Action.ShowTier5:
            if (currentTier == Tier.Five)return;
            currentTier = Tier.Five;
            refreshUI();
            break;
            
            case MercenariesButton.Action.ShowTier6:
            if (currentTier == Tier.Six)return;
            currentTier = Tier.Six;
            refreshUI();
            break;
            
            case MercenariesButton.Action.ShowTier7:
            if (currentTier == Tier.Seven)return;
            currentTier = Tier.Seven;
            refreshUI();
            break;
            
            case MercenariesButton.Action.ShowTier8:
            if (currentTier == Tier.Eight)return;
            currentTier = Tier.Eight;
            refreshUI();
            break;
		}
	}
}
