/*
 * Keeps a stack of popup ids and shows only the top one. It switches by hiding the current popup
 * and showing the new top from that popup's OnDidHide callback, so two are not shown together.
 * Each instance registers itself in a static list when constructed; ReleaseByID and ReleaseAll
 * only remove entries from that list.
 */
using System;
using System.Collections.Generic;

public class AEPopupNavigation
{
    private ALTEVEL.voidEmpty onHidePush;
    private ALTEVEL.voidEmpty onHidePull;
    private string id;

    public AEPopupNavigation(string id = null)
    {
        this.id = id;
        navs.Add(this);
    }

    LinkedList<string> chain = new LinkedList<string>();

    static List<AEPopupNavigation> navs = new List<AEPopupNavigation>();
    public void ReleaseByID(string id)
    {
        for (int i = 0; i < navs.Count; i++)
        {
            if(navs[i].id == id)
            {
                navs.RemoveAt(i);
                i--;
            }
        }
    }
    public static void ReleaseAll()
    {
        navs.Clear();
    }
    public void Push(string popup_id)
    {
        if(chain.Count > 0)
        {
            AEPopup pop = AEPopup.GetPopUpByID(chain.Last.Value);
            chain.AddLast(popup_id);
            // Starts as null so the lambda can refer to itself and unsubscribe after one call; it
            // reads chain.Last once the hide finishes, so it shows whatever is on top at that
            // moment.
            ALTEVEL.voidEmpty onHidePush = null;
            onHidePush = () =>
            {
                pop.OnDidHide -= onHidePush;
                pop = AEPopup.GetPopUpByID(chain.Last.Value);
                pop.Show(); 
            };
            pop.OnDidHide += onHidePush;
            pop.Hide();
        }
        else
        {
            chain.AddLast(popup_id);
            AEPopup.GetPopUpByID(popup_id).Show();
        }
    }
    public void Pull()
    {
        if(chain.Count == 0)
            return;
        AEPopup pop = AEPopup.GetPopUpByID(chain.Last.Value);
        // When the stack becomes empty, no handler is added and the popup is only hidden.
        chain.RemoveLast();
        if(chain.Count > 0)
        {
            ALTEVEL.voidEmpty onHidePull = null;
            onHidePull = () =>
            {
                pop.OnDidHide -= onHidePull;
                pop = AEPopup.GetPopUpByID(chain.Last.Value);
                pop.Show();
            };
            pop.OnDidHide += onHidePull;
        }
        pop.Hide();
    }
    public void Clear()
    {
        if(chain.Count == 0)
            return;
        // Only the top popup is hidden, because Push already hid the ones under it.
        AEPopup.GetPopUpByID(chain.Last.Value).Hide();
        chain.Clear();
    }
    /// <summary>
    /// Index 0 is the first pushed id; an index past the end gives null.
    /// </summary>
    public string GetPopUpByIndex(int index)
    {
        if(index < chain.Count)
        {
            var node = chain.First;
            for (int i = 0; i < index; i++)
                node = node.Next;
            return node.Value;
        }
        return null;
    }
}
