using Saga.Common;
using UnityEngine;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", (AnchorType) 0)]
    [FlowgraphOutput(@"caster", (AnchorType) 7)]
    [FlowgraphOutput(@"skill", (AnchorType) 7)]
    [FlowgraphOutput(@"OnFound", (AnchorType) 2)]
    [FlowgraphOutput(@"OnNotFound", (AnchorType) 2)]
    public class FindCaster : Node
    {
        public Relation casterRelation;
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
