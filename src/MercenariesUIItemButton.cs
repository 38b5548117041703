/*
 * Forwards a row button's click, with its Hire, HireMaxLvl or UnitInfo action, to the nearest
 * MercenariesUIItem above it in the hierarchy.
 */
using UnityEngine;
using TMPro;

public class MercenariesUIItemButton : ALTEVEL.Button
{
	public enum Action
	{
        Hire,
        HireMaxLvl,
        UnitInfo    
	}
	
	public Action action;
	
    private MercenariesUIItem itemUI;
    
    
    protected override void Awake()
    {
        base.Awake();
        
        Transform t = trans;
        // The search starts at the parent and stops at the first ancestor with the component.
        while ((t = t.parent) != null && itemUI == null)
        {
            itemUI = t.GetComponent<MercenariesUIItem>();
        }
    } 
    
    protected override void OnClick()
    {
        base.OnClick();
        
        itemUI.ButtonClick(action);
    }    
}
