/*
 * Looks up UI Selectables by string id through two parallel lists, where the id at an index in
 * controlsIds names the control at the same index in controlsRefs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class UIControlCollection : MonoBehaviour
{
    public List<string> controlsIds;
    public List<Selectable> controlsRefs;

    public Selectable findControlById(string id)
    {
        int index = controlsIds.IndexOf(id);
        if(index != -1)
        {
            return controlsRefs[index];
        }

        return null;
    }

    /// <summary>
    /// Replaces the control for an existing id, or else appends to both lists, so the indices stay
    /// aligned.
    /// </summary>
    public void addControlWithId(string id, Selectable control)
    {
        int index = controlsIds.IndexOf(id);
        if(index != -1)
        {
            controlsRefs[index] = control;
        }
        else
        {
            controlsIds.Add(id);
            controlsRefs.Add(control);
        }
    }

    public void setControlState(string id, bool enable, bool visible)
    {
        Selectable control = findControlById(id);
        if(control != null)
        {
            // visible drives the GameObject's active state and enable sets the interactable flag;
            // an unknown id only logs an error.
            control.gameObject.SetActive(visible);
            control.interactable = enable;
        }
        else
        {
            Debug.LogErrorFormat("UI ELEMENT {0} NOT FOUND!" , id);
        }
    }
}
