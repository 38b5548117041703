/*
 * On the first update after Sync, searches the living, occupied slots for a caster on the
 * configured side, passing anyIfNone through to that search. If one is found, it writes the caster
 * and its active skill to the outputs, notifies the battle handler, and fires OnFound. Otherwise
 * it fires OnNotFound. Either way the node ends on that same update.
 */
using Saga.Common;
using UnityEngine;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"caster", AnchorType.Other)]
    [FlowgraphOutput(@"skill", AnchorType.Other)]
    [FlowgraphOutput(@"OnFound", AnchorType.Event)]
    [FlowgraphOutput(@"OnNotFound", AnchorType.Event)]
    public class FindCaster : Node
    {
        public Relation casterRelation;
        /// <summary>
        /// Handed to FindCaster as its fallback flag; what it does is decided inside that search.
        /// </summary>
        public bool anyIfNone = true;

        public FindCaster()
        {

        }
        public void Sync()
        {
            start();
        }
        public override void update(float dt)
        {
            base.update(dt);
            if (!isRunning)
                return;

            BattleSlots allSlotsToCalc = BattleController.Instance.AllSlots.AllNotEmpty().Alive();


            BattleSlotBase slot = allSlotsToCalc.FindCaster(casterRelation, anyIfNone);
            if (slot != null)
            {
                setValue("caster", slot);
                setValue("skill", slot.ActiveSkill);
                // The handler is told about the selected caster before OnFound fires.
                BattleHandler.Instance.callCasterSelected(slot);

                end();
                SyncVia(@"OnFound");
            }
            else
            {
                end();
                SyncVia(@"OnNotFound");
            }
        }
	}
}
