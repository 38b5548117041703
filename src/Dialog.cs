/*
 * A dialog entry read from XML: its trigger, probability, repeat policy, display options, and the
 * lists of conditions and actions that the controller evaluates and runs. Read fills these from
 * attributes and child elements, creating each condition and action from the controller's
 * name-to-type registers. For a preserved run-once dialog, Read also restores its run count from
 * PlayerPrefs. increaseRepeatCount, called by the controller when a Once dialog finishes, bumps
 * and optionally saves that count and disables the dialog.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using Saga.Utils;
using System;

public class Dialog : Container
{

    public bool preserve = false;

    public DialogTrigger trigger;

    public float probability = 1.0f;

    public DialogRepeatCount repeat;
    public DialogShowOptions options;

    // saved into player prefs
    public int repeatedCount;

    public List<IDialogCondition> conditions = new List<IDialogCondition>();

    public List<IDialogAction> actions = new List<IDialogAction>();

    public override void Read(XmlElement element, DialogController controller)
    {
        base.Read(element, controller);
        // Preserve falls back to false and probability to 1.0, which checkTrigger treats as always
        // eligible.
        preserve = Saga.Utils.Convert.toBool(element.GetAttribute("preserve"), false);
        probability = Saga.Utils.Convert.toFloat(element.GetAttribute("probability"), 1.0f);

        if(element.HasAttribute("trigger"))
        {
            // Parsing ignores case; without the attribute the field keeps its current value.
            trigger = (DialogTrigger)Enum.Parse(typeof(DialogTrigger), element.GetAttribute("trigger"), true);
        }

        if(element.HasAttribute("repeat"))
        {
            repeat = (DialogRepeatCount)Enum.Parse(typeof(DialogRepeatCount), element.GetAttribute("repeat"), true);
        }

        if(element.HasAttribute("options"))
        {
            options = (DialogShowOptions)Enum.Parse(typeof(DialogShowOptions), element.GetAttribute("options"), true);
        }

        conditions = new List<IDialogCondition>();
        // A missing conditions element is replaced by an empty detached one, so the loop simply
        // runs zero times.
        XmlElement conditionsElement = element["conditions"] ?? element.OwnerDocument.CreateElement("conditions");
        foreach(XmlNode node in conditionsElement.ChildNodes)
        {
            XmlElement conditionElement = node as XmlElement;
            // Text nodes, comments and element names absent from the register, which compares
            // names case-sensitively, are skipped without error.
            if(conditionElement != null && controller.dialogConditionRegister.ContainsKey(conditionElement.Name))
            {
                Type conditionType = controller.dialogConditionRegister[conditionElement.Name];
                IDialogCondition condition = Activator.CreateInstance(conditionType) as IDialogCondition;
                // The back-reference is already set when the condition's Read runs; list order
                // follows the XML order.
                condition.dialog = this;
                condition.Read(conditionElement);
                conditions.Add(condition);
            }
        }

        actions = new List<IDialogAction>();
        XmlElement actionsElement = element["actions"] ?? element.OwnerDocument.CreateElement("actions");
        foreach(XmlNode node in actionsElement.ChildNodes)
        {
            XmlElement actionElement = node as XmlElement;
            if(actionElement != null && controller.dialogActionRegister.ContainsKey(actionElement.Name))
            {
                Type actionType = controller.dialogActionRegister[actionElement.Name];
                IDialogAction action = Activator.CreateInstance(actionType) as IDialogAction;
                action.dialog = this;
                action.Read(actionElement);

                actions.Add(action);
            }
        }

        // Example: for a dialog with id intro, a stored dlg_intro of 1 disables the dialog as soon
        // as it is read, so it stays off across sessions.
        if(preserve && repeat == DialogRepeatCount.Once)
        {
            repeatedCount = PlayerPrefs.GetInt("dlg_" + id, 0);

            if(this.repeatedCount > 0)
            {
                controller.disableDialog(this);
            }
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();

        // Enabling clears only the in-memory count; the PlayerPrefs value is untouched, so Read
        // can still disable the dialog the next time it is loaded.
        repeatedCount = 0;
    }

    public override void OnDisable()
    {
        base.OnDisable();
    }

    public void increaseRepeatCount()
    {
        // Only the Once policy counts runs: starting at 0, the count becomes 1, is stored if
        // preserved, and the dialog is disabled.
        if(repeat == DialogRepeatCount.Once)
        {
            this.repeatedCount++;
            if(preserve)
            {
                PlayerPrefs.SetInt("dlg_" + id, this.repeatedCount);
            }

            if(this.repeatedCount > 0)
            {
                controller.disableDialog(this);
            }
        }
    }
}
