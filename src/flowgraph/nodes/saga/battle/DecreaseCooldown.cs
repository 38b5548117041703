/*
 * On the first update after Sync, lowers the cooldown of every living, occupied slot on the
 * configured side, then fires Sync. Slots that are charged are first allowed to apply their charge
 * again. The node finishes within that single update.
 */
using Saga.Common;

namespace flowgraph.nodes.saga.battle
{
    [System.Serializable]
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"Sync", AnchorType.Default)]
    public class DecreaseCooldown : Node
    {
        public Relation relation;

        public DecreaseCooldown()
        {

        }

        public void Sync()
        {
            start();
        }


        public override void update(float dt)
        {
            base.update(dt);
            if (isRunning)
            {
                // end() runs before the work, so later update calls skip this block until Sync
                // starts the node again.
                end();
                GameConsole.Log("Decreasing cooldown for " + relation.ToString());

                BattleSlots slots = BattleController.Instance.AllSlots.AllNotEmpty().Alive().WithRelation(relation);
                foreach (BattleSlotBase slot in slots)
                {
                    // Only charged slots get CanApplyCharge set. Slots that are not charged keep
                    // their current value.
                    if (slot.IsCharged)
                        slot.CanApplyCharge = true;
                    slot.decreaseCooldown();
                }

                SyncVia(@"Sync");
            }
        }
	}
}
