using Saga.Common.AI;
using UnityEngine;

namespace flowgraph.nodes.saga.ai
{
    [System.Serializable]
    [FlowgraphInput(@"Sync", (AnchorType) 0)]
    [FlowgraphOutput(@"OnFound", (AnchorType) 2)]
    [FlowgraphInput(@"characters", (AnchorType) 8)]
    [FlowgraphOutput(@"OnNotFound", (AnchorType) 2)]
    [FlowgraphOutput(@"characters", (AnchorType) 8)]
    public class RefineHealers : Node
    {
        public RefineHealers()
        {

        }

        public void Sync()
        {
            BattleSlots characters = getInputValue("characters", null) as BattleSlots ?? new BattleSlots();
            characters = characters.Where(c => c.ActiveSkill != null && c.ActiveSkill.Heals);
            setValue("characters", characters);
            SyncVia(characters.Count > 0 ? "OnFound" : "OnNotFound");
        }
	}
}
