using Saga.Common.AI;
using UnityEngine;

namespace flowgraph.nodes.saga.ai
{
    [System.Serializable]
    [FlowgraphOutput(@"OnNotFound", (AnchorType) 2)]
    [FlowgraphOutput(@"characters", (AnchorType) 8)]
    [FlowgraphInput(@"characters", (AnchorType) 8)]
    [FlowgraphInput(@"Sync", (AnchorType) 0)]
    [FlowgraphOutput(@"OnFound", (AnchorType) 2)]
    public class RefineSuperCharged : Node
    {
        public RefineSuperCharged()
        {
            
        }
        
        public void Sync()
        {
            BattleSlots characters = getInputValue("characters", null) as BattleSlots ?? new BattleSlots();
            characters = characters.Where(c => c.IsCharged);
            setValue("characters", characters);
            SyncVia(characters.Count > 0 ? "OnFound" : "OnNotFound");
        }
	}
}
