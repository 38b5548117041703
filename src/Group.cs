/*
 * A container node in the dialog tree that holds dialogs and nested groups read from XML. Enabling
 * a group adds its direct dialogs to the controller's flat list and enables its active child
 * groups through the controller. Disabling removes those dialogs and disables every child group,
 * so the controller's list always reflects which branches are on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class Group : Container
{
    public List<Container> containers = new List<Container>();

    public void addItem(Container item)
    {
        containers.Add(item);
    }

    public void removeItem(Container item)
    {
        containers.Remove(item);
    }

    public Container findItem(string itemId)
    {
        // Searches direct children only, returning the first match or null.
        return containers.Find(x => x.id == itemId);
    }

    public override void Read(XmlElement element, DialogController controller)
    {
        base.Read(element, controller);

        foreach(XmlNode node in element.ChildNodes)
        {
            XmlElement currentElement = node as XmlElement;
            if(currentElement != null)
            {
                // Element names match case-insensitively, and anything other than dialog or group
                // is ignored. Children are read depth-first, so a nested active group enables
                // itself during its own Read, before this group's flag is looked at.
                if(currentElement.Name.ToLower() == "dialog")
                {
                    Dialog dialog = new Dialog();
                    dialog.Read(currentElement, controller);
                    addItem(dialog);
                }
                else if(currentElement.Name.ToLower() == "group")
                {
                    Group group = new Group();
                    group.Read(currentElement, controller);
                    addItem(group);
                }
            }
        }

        if(active == true)
        {
            // Clearing the flag lets enableGroup pass its guard, so OnEnable runs and the
            // itemsToEnable entry is added.
            active = false;
            controller.enableGroup(this);
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();

        foreach(Container item in containers)
        {
            if(item is Group)
            {
                if(item.active == true)
                {
                    controller.enableGroup(item as Group);
                }
            }
            else
            {
                // Every non-group child is added regardless of its own active flag; checkTrigger
                // filters out inactive dialogs later.
                controller.addDialog(item as Dialog);
            }
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();

        foreach(Container item in containers)
        {
            if(item is Group)
            {
                controller.disableGroup(item as Group);
            }
            else
            {
                controller.removeDialog(item as Dialog);
            }
        }
    }
}
