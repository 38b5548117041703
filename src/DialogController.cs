/*
 * Drives scripted battle dialogs. Init reads a controller XML of group overrides and a dialog XML
 * into a tree of groups and dialogs, and enabled groups register their dialogs in the flat dialogs
 * list. Battle events such as OnSkill or OnTurn store their context in the public trigger fields;
 * checkTrigger then picks the first active dialog of that trigger type whose probability roll and
 * conditions pass, and executeDialog runs it at once. A dialog runs one action at a time:
 * executeDialogAction starts an action, OnDialogActionDone moves to the next, and a null action
 * ends the dialog through OnDialogFinished. Newly enabled groups and dialogs are queued in
 * itemsToEnable and sorted into dialogsToStart during Update, which also ticks the running action.
 * startNextDialog launches queued dialogs only while no action is running.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using Saga.Utils;
using Saga.Common;
using Saga.Database.Entities;

public class DialogController : MonoBehaviour
{
    /// <summary>
    /// readController's exists check looks up character ids here, so this must be assigned before
    /// Init when the controller XML uses exists.
    /// </summary>
    public virtual BattleSlots slots { get; set; }

    [HideInInspector]
    public Group mainGroup;

    /// <summary>
    /// Flat list of the dialogs whose groups are enabled; Group.OnEnable adds entries,
    /// Group.OnDisable removes them, and checkTrigger scans the list in order.
    /// </summary>
    [HideInInspector]
    public List<Dialog> dialogs = new List<Dialog>();

    // reader stuff
    public Dictionary<string, Type> dialogActionRegister = new Dictionary<string, Type>();

    /// <summary>
    /// Both registers map XML element names, compared case-sensitively, to the types Dialog.Read
    /// instantiates; registerActions fills them.
    /// </summary>
    public Dictionary<string, Type> dialogConditionRegister = new Dictionary<string, Type>();

    [HideInInspector]
    public Dialog currentDialog;

    [HideInInspector]
    public IDialogAction currentDialogAction;

    /// <summary>
    /// Position in currentDialog.actions; reset to 0 for each dialog and advanced past finished or
    /// skipped actions.
    /// </summary>
    [HideInInspector]
    public int currentDialogActionIndex;

    /// <summary>
    /// Optional XML whose child elements switch top-level groups on or off during Init; see
    /// readController.
    /// </summary>
    public TextAsset xmlController;

    public TextAsset xml;

    // trigger stuff
    [HideInInspector]
    public BattleSlotBase caster;

    /// <summary>
    /// These trigger fields are overwritten by each event handler before checkTrigger runs, so they
    /// describe only the most recent event while conditions are evaluated.
    /// </summary>
    [HideInInspector]
    public BattleSlotBase target;

    [HideInInspector]
    public Slots slot;

    [HideInInspector]
    public Relation relation;

    [HideInInspector]
    public string popUpId;

    [HideInInspector]
    public string stringValue;

    /// <summary>
    /// OnPopUp stores the popup id in stringValue and its closed flag here.
    /// </summary>
    [HideInInspector]
    public bool boolValue;

    /// <summary>
    /// Filled by readController: the id of a top-level group mapped to whether Init should enable
    /// or disable it.
    /// </summary>
    private Dictionary<string, bool> dialogsToEnableByController;

    // dialogs to start wait here until the running dialog is done
    private List<Dialog> dialogsToStart = new List<Dialog>();

    /// <summary>
    /// Returns the first active dialog of the trigger type, in list order, that passes its roll and
    /// all of its conditions, or null if none does. A probability of exactly 1.0 skips the roll.
    /// Below 1.0 the dialog passes when probability &gt;= Random.value, e.g. 0.3 passes for rolls
    /// up to 0.3. A value above 1.0 fails both tests. Conditions stop at the first false one.
    /// </summary>
    public Dialog checkTrigger(DialogTrigger trigger)
    {
        List<Dialog> ofType = dialogs.FindAll(x => x.trigger == trigger && x.active == true);
        foreach(Dialog dialog in ofType)
        {
            bool triggered = true;
            if(dialog.probability == 1.0f || (dialog.probability < 1.0f && dialog.probability >= UnityEngine.Random.value))
            {
                foreach(IDialogCondition condition in dialog.conditions)
                {
                    if(!condition.evaluate())
                    {
                        triggered = false;
                        break;
                    }
                }
            }
            else
            {
                triggered = false;
            }

            if(triggered)
            {
                return dialog;
            }
        }
        return null;
    }

    /// <summary>
    /// Same filtering as checkTrigger, but it collects every passing dialog, and each probability
    /// below 1.0 gets its own roll.
    /// </summary>
    public List<Dialog> checkTriggerAll(DialogTrigger trigger)
    {
        List<Dialog> result = new List<Dialog>();

        List<Dialog> ofType = dialogs.FindAll(x => x.trigger == trigger && x.active == true);
        foreach(Dialog dialog in ofType)
        {
            bool triggered = true;
            if(dialog.probability == 1.0f || (dialog.probability < 1.0f && dialog.probability >= UnityEngine.Random.value))
            {
                foreach(IDialogCondition condition in dialog.conditions)
                {
                    if(!condition.evaluate())
                    {
                        triggered = false;
                        break;
                    }
                }
            }
            else
            {
                triggered = false;
            }

            if(triggered)
            {
                result.Add(dialog);
            }
        }
        return result;
    }

    /// <summary>
    /// Empty hook, called just before the first action of a dialog starts.
    /// </summary>
    public virtual void OnDialogStarted(Dialog dialog)
    {
    }

    /// <summary>
    /// Applies the repeat policy: Never disables the dialog, Once counts the run (which also
    /// disables it), and Always leaves it active.
    /// </summary>
    public virtual void OnDialogFinished(Dialog dialog)
    {
        if(dialog.repeat == DialogRepeatCount.Never)
        {
            disableDialog(dialog);
        }
        else if(dialog.repeat == DialogRepeatCount.Once)
        {
            dialog.increaseRepeatCount();
        }
        else if(dialog.repeat == DialogRepeatCount.Always)
        {
        }
    }

    /// <summary>
    /// Clears the running action and advances the index. After the last action,
    /// getCurrentDialogAction returns null and executeDialogAction ends the dialog.
    /// </summary>
    public void OnDialogActionDone(IDialogAction action)
    {
        currentDialogAction = null;
        currentDialogActionIndex++;
        IDialogAction nextAction = getCurrentDialogAction();
        executeDialogAction(nextAction);
    }

    // events
    public void OnSkill(BattleSlotBase caster, BattleSlotBase target, Saga.Database.Entities.Action mainAction, float power, SkillPerformFlag flag)
    {
        // Only one trigger is checked, by precedence: Crit, then Blocked, then Evaded; other flags
        // raise nothing. Without a caster nothing triggers, and slot and relation keep their
        // previous values.
        this.target = target;
        this.caster = caster;
        if(caster)
        {
            this.slot = caster.Slot;
            this.relation = caster.Relation;

            if((flag & SkillPerformFlag.CRITICAL) != 0)
            {
                Dialog dialog = checkTrigger(DialogTrigger.Crit);
                if(dialog != null)
                {
                    // The dialog starts at once through executeDialog rather than through the
                    // dialogsToStart queue, replacing currentDialog and resetting its action
                    // index.
                    executeDialog(dialog);
                }
            }
            else if((flag & SkillPerformFlag.BLOCKED) != 0)
            {
                Dialog dialog = checkTrigger(DialogTrigger.Blocked);
                if(dialog != null)
                {
                    executeDialog(dialog);
                }
            }
            else if((flag & SkillPerformFlag.EVADE) != 0)
            {
                Dialog dialog = checkTrigger(DialogTrigger.Evaded);
                if(dialog != null)
                {
                    executeDialog(dialog);
                }
            }
        }
    }

    public void OnCharged(BattleSlotBase caster, SkillInfo chargedSkill)
    {
        // Context is the caster alone: slot and relation come from the caster, and target is
        // cleared.
        this.caster = caster;
        this.slot = caster.Slot;
        this.relation = caster.Relation;
        this.target = null;

        Dialog dialog = checkTrigger(DialogTrigger.Charge);
        if(dialog != null)
        {
            executeDialog(dialog);
        }
    }

    public void OnCantCastOnSelected(BattleSlotBase caster, BattleSlotBase target)
    {
        this.caster = caster;
        this.slot = caster.Slot;
        this.relation = caster.Relation;
        this.target = target;

        Dialog dialog = checkTrigger(DialogTrigger.CantCastOnSelected);
        if(dialog != null)
        {
            executeDialog(dialog);
        }
    }

    public void OnUse(BattleSlotBase target, InventoryItemInfo item)
    {
        // An item use has no caster, so slot and relation describe the target instead; the item
        // itself is not stored.
        this.caster = null;
        this.target = target;
        this.slot = target.Slot;
        this.relation = target.Relation;

        Dialog dialog = checkTrigger(DialogTrigger.Use);
        if(dialog != null)
        {
            executeDialog(dialog);
        }
    }

    public void OnSelect(BattleSlotBase caster)
    {
        this.caster = caster;
        this.slot = caster.Slot;
        this.relation = caster.Relation;
        target = null;

        Dialog dialog = checkTrigger(DialogTrigger.Select);
        if(dialog != null)
        {
            executeDialog(dialog);
        }
    }

    public void OnDeselect(BattleSlotBase caster)
    {
        // Mirrors OnSelect, checking the Deselect trigger instead.
        this.caster = caster;
        this.slot = caster.Slot;
        this.relation = caster.Relation;
        target = null;

        Dialog dialog = checkTrigger(DialogTrigger.Deselect);
        if(dialog != null)
        {
            executeDialog(dialog);
        }
    }

    public void OnCast(BattleSlotBase caster, BattleSlotBase target)
    {
        this.target = target;
        this.caster = caster;
        // With a caster, slot and relation describe it and Cast dialogs are checked.
        if(caster)
        {
            this.slot = caster.Slot;
            this.relation = caster.Relation;

            Dialog dialog = checkTrigger(DialogTrigger.Cast);
            if(dialog != null)
            {
                executeDialog(dialog);
            }
        }
        else
        {
            // Without a caster no dialog is checked; slot comes from the target and relation is
            // forced to ENEMY.
            this.slot = target.Slot;
            this.relation = Relation.ENEMY;
        }
    }

    public void OnTurn(Relation turn)
    {
        // Turn-level context: no caster, target or slot, only the relation whose turn it is.
        this.caster = null;
        this.slot = Slots.Invalid;
        this.relation = turn;
        this.target = null;

        Dialog dialog = checkTrigger(DialogTrigger.Turn);
        if(dialog != null)
        {
            executeDialog(dialog);
        }
    }

    public void OnPopUp(String popUpId, bool closed)
    {
        this.caster = null;
        this.slot = Slots.Invalid;
        this.relation = Relation.None;
        this.target = null;

        // The popup id and closed flag go into stringValue and boolValue for PopUp dialogs.
        this.stringValue = popUpId;
        this.boolValue = closed;

        Dialog dialog = checkTrigger(DialogTrigger.PopUp);
        if(dialog != null)
        {
            executeDialog(dialog);
        }
    }

    public void OnFinished(Relation turn)
    {
        // Same context as OnTurn, but Finished dialogs are checked.
        this.caster = null;
        this.slot = Slots.Invalid;
        this.relation = turn;
        this.target = null;

        Dialog dialog = checkTrigger(DialogTrigger.Finished);
        if(dialog != null)
        {
            executeDialog(dialog);
        }
    }

    public void OnSwap(BattleSlotBase caster)
    {
        this.target = null;
        this.caster = caster;
        if(caster)
        {
            this.slot = caster.Slot;
            this.relation = caster.Relation;

            Dialog dialog = checkTrigger(DialogTrigger.Swap);
            if(dialog != null)
            {
                executeDialog(dialog);
            }
        }
    }

    public void OnDeath(BattleSlotBase caster, BattleSlotBase target)
    {
        this.caster = caster;
        this.target = target;
        // The context describes the dying target rather than the caster; without a target nothing
        // triggers.
        if(target)
        {
            this.slot = target.Slot;
            this.relation = target.Relation;

            Dialog dialog = checkTrigger(DialogTrigger.Death);
            if(dialog != null)
            {
                executeDialog(dialog);
            }
        }
    }

    public void OnRevive(BattleSlotBase target)
    {
        // Only resets the context; no dialog is checked for a revive.
        this.caster = null;
        this.slot = Slots.Invalid;
        this.relation = Relation.None;
        this.target = null;
    }

    public void OnSkip(Relation relation)
    {
        // Same context shape as OnTurn, but Skip dialogs are checked.
        this.caster = null;
        this.slot = Slots.Invalid;
        this.relation = relation;
        this.target = null;

        Dialog dialog = checkTrigger(DialogTrigger.Skip);
        if(dialog != null)
        {
            executeDialog(dialog);
        }
    }

    public void OnStart()
    {
        this.caster = null;
        this.slot = Slots.Invalid;
        this.relation = Relation.None;
        this.target = null;

        // Unlike the other events, every passing Start dialog is queued, and startNextDialog runs
        // them one after another as each finishes.
        List<Dialog> startDialogs = checkTriggerAll(DialogTrigger.Start);
        foreach(Dialog dialog in startDialogs)
        {
            dialogsToStart.Add(dialog);
        }
        startNextDialog();
    }

    /// <summary>
    /// Launches queued dialogs in first-in, first-out order while no action is running. The loop is
    /// needed because a dialog can end without leaving an action running, e.g. when every action
    /// fails its roll, so the next dialog starts at once. An action left running stops the loop
    /// until that dialog ends and calls back here through executeDialogAction.
    /// </summary>
    private void startNextDialog()
    {
        while(currentDialogAction == null && dialogsToStart.Count > 0)
        {
            Dialog dialog = dialogsToStart[0];
            dialogsToStart.RemoveAt(0);
            executeDialog(dialog);
        }
    }

    // utils
    public Dialog findDialogById(string id)
    {
        // Returns the first dialog with a matching id, searching only enabled dialogs.
        return dialogs.Find(x => x.id == id);
    }

    public IDialogAction getCurrentDialogAction()
    {
        // Past the last action this returns null, which executeDialogAction treats as the end of
        // the dialog; currentDialog must already be set.
        if(currentDialogActionIndex < currentDialog.actions.Count)
        {
            return currentDialog.actions[currentDialogActionIndex];
        }

        return null;
    }

    public void executeDialog(Dialog dialog)
    {
        Debug.LogFormat("Executing dialog: {0}" , dialog.id);
        this.currentDialog = dialog;
        if(dialog != null)
        {
            // The index is reset before getCurrentDialogAction, which reads it.
            currentDialogActionIndex = 0;
            if(dialog.actions.Count > 0)
            {
                IDialogAction action = getCurrentDialogAction();
                if(action != null)
                {
                    // OnDialogStarted fires only when there is a first action. A dialog without
                    // actions just logs an error, and OnDialogFinished is not called for it, so
                    // its repeat policy is not applied.
                    OnDialogStarted(currentDialog);
                    executeDialogAction(action);
                }
                else
                {
                    Debug.LogErrorFormat("Dialog action is null!" );
                }
            }
            else
            {
                Debug.LogErrorFormat("No dialog actions present in dialog!" );
            }
        }
    }

    /// <summary>
    /// Each action rolls Random.value against its own probability; a failed roll skips the action
    /// by advancing the index and recursing. Example: with probabilities 1.0 and 0.5, the first
    /// action starts; once it is done, the second starts when the roll is at most 0.5, otherwise
    /// the dialog ends. A null action means the list is exhausted: the dialog finishes and queued
    /// dialogs may start.
    /// </summary>
    public void executeDialogAction(IDialogAction action)
    {
        if(action != null)
        {
            if(UnityEngine.Random.value <= action.probability)
            {
                // currentDialogAction is set before Start, so startNextDialog and Update see an
                // action in progress.
                currentDialogAction = action;
                action.Start();
            }
            else
            {
                currentDialogActionIndex++;
                executeDialogAction(getCurrentDialogAction());
            }
        }
        else
        {
            OnDialogFinished(currentDialog);
            startNextDialog();
        }
    }

    private void Update() 
    {
        if(currentDialog != null && currentDialogAction != null)
        {
            // Unscaled delta keeps actions ticking while Time.timeScale is 0.
            currentDialogAction.Update(Time.unscaledDeltaTime);
        }

        // Drains itemsToEnable, which enableGroup and enableDialog fill. A Start dialog is queued
        // outright unless its entry asks for evaluation. Any other dialog is queued only when
        // evaluation was asked for and all its conditions pass, so an enableDialog call without
        // evaluate never starts a non-Start dialog here.
        while(itemsToEnable.Count > 0)
        {
            ContainerWithEvaluate containerEvaluate = itemsToEnable[0];
            Container container = containerEvaluate.container;
            if(container  is Dialog)
            {
                Dialog dialog = container as Dialog;
                if(dialog != null)
                {
                    itemsToEnable.RemoveAt(0);
                    if(dialog.trigger == DialogTrigger.Start)
                    {
                        if(containerEvaluate.evaluate)
                        {
                            bool triggered = true;
                            foreach(IDialogCondition condition in dialog.conditions)
                            {
                                if(!condition.evaluate())
                                {
                                    triggered = false;
                                    break;
                                }
                            }

                            if(triggered)
                            {
                                dialogsToStart.Add(dialog);
                            }
                        }
                        else
                        {
                            dialogsToStart.Add(dialog);
                        }
                    }
                    else if(containerEvaluate.evaluate)
                    {
                        bool triggered = true;
                        foreach(IDialogCondition condition in dialog.conditions)
                        {
                            if(!condition.evaluate())
                            {
                                triggered = false;
                                break;
                            }
                        }

                        if(triggered)
                        {
                            dialogsToStart.Add(dialog);
                        }
                    }
                }
            }
            else if(container is Group)
            {
                Group group = container as Group;
                if(group != null)
                {
                    itemsToEnable.RemoveAt(0);
                    // For a group, only its direct Dialog children that are active and
                    // Start-triggered are queued, with no condition check; nested groups arrive
                    // through their own itemsToEnable entries from enableGroup.
                    List<Container> dialog_items = group.containers.FindAll(x => x is Dialog && (x as Dialog).trigger == DialogTrigger.Start && (x as Dialog).active == true);
                    foreach(Dialog dialog in dialog_items)
                    {
                        if(dialog.trigger == DialogTrigger.Start)
                        {
                            dialogsToStart.Add(dialog);
                        }
                    }
                }
            }
        }
        // Runs after the queue is sorted, starting queued dialogs if nothing is running.
        startNextDialog();
    }

    /// <summary>
    /// An itemsToEnable entry; evaluate decides whether a dialog's conditions are checked before
    /// the dialog is queued.
    /// </summary>
    public class ContainerWithEvaluate
    {
        public Container container;
        public bool evaluate;

        public ContainerWithEvaluate(Container container, bool evaluate)
        {
            this.container = container;
            this.evaluate = evaluate;
        }
    }

    /// <summary>
    /// Init calls this before the dialog XML is read, because Dialog.Read looks element names up in
    /// these registers. Both dictionaries are rebuilt, so entries added earlier are dropped.
    /// </summary>
    public virtual void registerActions()
    {
        dialogActionRegister = new Dictionary<string, Type>();
        dialogActionRegister["delay"] = typeof(DialogActionDelay);
        dialogActionRegister["trigger"] = typeof(DialogActionTrigger);

        dialogConditionRegister = new Dictionary<string, Type>();
        dialogConditionRegister["slot"] = typeof(DialogConditionSlot);
        dialogConditionRegister["caster"] = typeof(DialogConditionCaster);
        dialogConditionRegister["target"] = typeof(DialogConditionTarget);
        dialogConditionRegister["cooldown"] = typeof(DialogConditionCooldown);
        dialogConditionRegister["health"] = typeof(DialogConditionHealth);
        dialogConditionRegister["tutorial"] = typeof(DialogConditionTutorial);
        dialogConditionRegister["character"] = typeof(DialogConditionCharacter);
        dialogConditionRegister["location"] = typeof(DialogConditionLocation);
        dialogConditionRegister["quest"] = typeof(DialogConditionQuest);
        dialogConditionRegister["death"] = typeof(DialogConditionDeath);
        dialogConditionRegister["relation"] = typeof(DialogConditionRelation);
        dialogConditionRegister["popup"] = typeof(DialogConditionPopUp);
        dialogConditionRegister["canMove"] = typeof(DialogConditionCanMove);
        dialogConditionRegister["exists"] = typeof(DialogConditionExists);
    }

    /// <summary>
    /// Each child element of the root gives an id and an active flag, which is false when missing.
    /// Only exists and quest conditions are evaluated; other condition elements are ignored. If all
    /// evaluated conditions pass, or there is no conditions element, the id maps to active, and a
    /// later element with the same id overwrites an earlier one.
    /// </summary>
    private void readController()
    {
        dialogsToEnableByController = new Dictionary<string, bool>();
        if(xmlController)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xmlController.text);
            XmlElement root = document.DocumentElement;
            foreach(XmlNode node in root.ChildNodes)
            {
                if(node is XmlElement)
                {
                    XmlElement element = node as XmlElement;

                    string id = element.GetAttribute("id");
                    bool active = Saga.Utils.Convert.toBool(element.GetAttribute("active"), false);

                    XmlElement conditionsElement = element.GetElementsByTagName("conditions").Count > 0 ? element["conditions"] : null;
                    if(conditionsElement != null)
                    {
                        bool triggered = true;
                        foreach(XmlNode nodeC in conditionsElement.ChildNodes)
                        {
                            if(nodeC is XmlElement)
                            {
                                XmlElement elementC = nodeC as XmlElement;
                                if(elementC.Name == "exists")
                                {
                                    string characterId = elementC.GetAttribute("characterId");
                                    // The operator comes from the op attribute and defaults to
                                    // Equal; the result is compared with true using that operator.
                                    DialogConditionOperator operatorValue = IDialogCondition.readOperator(elementC, DialogConditionOperator.Equal, attributeName: "op");

                                    bool exists = slots.WithCharacterId(characterId) != null;
                                    triggered = IDialogCondition.evaluateValue(exists, expectedValue: true, op: operatorValue);
                                    if(!triggered)
                                    {
                                        break;
                                    }
                                }
                                else if(elementC.Name == "quest")
                                {
                                    string questId = elementC.GetAttribute("questId");
                                    DialogConditionOperator operatorValue = IDialogCondition.readOperator(elementC, DialogConditionOperator.Equal, attributeName: "op");

                                    // Compares the current battle's SubQuestId with the questId
                                    // attribute.
                                    bool questMatches = BattleController.Instance.battle.SubQuestId == questId;
                                    triggered = IDialogCondition.evaluateValue(questMatches, expectedValue: true, op: operatorValue);
                                    if(!triggered)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        if(triggered)
                        {
                            dialogsToEnableByController[id] = active;
                        }
                    }
                    else
                    {
                        dialogsToEnableByController[id] = active;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The order matters: controller overrides are read first, then the dialog list is cleared and
    /// the registers are rebuilt before the XML tree is built, and the overrides are applied last.
    /// Overrides are looked up only among mainGroup's direct children, and only groups are
    /// affected.
    /// </summary>
    public virtual void Init()
    {
        readController();

        dialogs.Clear();
        registerActions();

        if(xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml.text);
            XmlElement root = document.DocumentElement;

            mainGroup = new Group();
            mainGroup.Read(root, this);
        }

        foreach(KeyValuePair<string, bool> itemToControl in dialogsToEnableByController)
        {
            Container item = mainGroup != null ? mainGroup.findItem(itemToControl.Key) : null;
            Group group = item as Group;
            if(group != null)
            {
                if(itemToControl.Value == true)
                {
                    // Flipping the flag first makes enableGroup pass its !active guard, so
                    // OnEnable runs and the group is queued even if it was already active; the
                    // disable branch does the same for disableGroup.
                    group.active = false;
                    enableGroup(group);
                }
                else
                {
                    group.active = true;
                    disableGroup(group);
                }
            }
        }
    }

    public void addDialog(Dialog dialog)
    {
        dialogs.Add(dialog);
    }

    public void removeDialog(Dialog dialog)
    {
        dialogs.Remove(dialog);
    }

    /// <summary>
    /// Pending entries that Update consumes; each enableGroup or enableDialog call that passes its
    /// guard adds one.
    /// </summary>
    [HideInInspector]
    public List<ContainerWithEvaluate> itemsToEnable = new List<ContainerWithEvaluate>();

    /// <summary>
    /// The active guard makes repeated calls no-ops. The entry is queued with evaluate false, so
    /// the group's Start dialogs start without condition checks.
    /// </summary>
    public void enableGroup(Group group)
    {
        if(!group.active)
        {
            group.active = true;
            group.OnEnable();
            itemsToEnable.Add(new ContainerWithEvaluate(group, false));
        }
    }

    /// <summary>
    /// OnDisable removes the group's dialogs from the flat list and disables nested groups.
    /// </summary>
    public void disableGroup(Group group)
    {
        if(group.active)
        {
            group.active = false;
            group.OnDisable();
        }
    }

    /// <summary>
    /// With evaluate true, Update checks the dialog's conditions before queuing it; with the
    /// default false, only a Start dialog gets queued.
    /// </summary>
    public void enableDialog(Dialog dialog, bool evaluate = false)
    {
        if(!dialog.active)
        {
            dialog.active = true;
            dialog.OnEnable();
            itemsToEnable.Add(new ContainerWithEvaluate(dialog, evaluate));
        }
    }

    /// <summary>
    /// The dialog stays in the dialogs list, but checkTrigger skips it because active is false.
    /// </summary>
    public void disableDialog(Dialog dialog)
    {
        if(dialog.active)
        {
            dialog.active = false;
            dialog.OnDisable();
        }
    }
}
