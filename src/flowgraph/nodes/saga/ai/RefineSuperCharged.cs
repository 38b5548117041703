/*
 * Keeps only the characters that report IsCharged, writes that subset back out on characters, and
 * fires OnFound if at least one is left or OnNotFound otherwise. A missing or mistyped input
 * becomes an empty set.
 */
using Saga.Common.AI;
using UnityEngine;

namespace flowgraph.nodes.saga.ai
{
    [System.Serializable]
    [FlowgraphOutput(@"OnNotFound", AnchorType.Event)]
    [FlowgraphOutput(@"characters", AnchorType.Array)]
    [FlowgraphInput(@"characters", AnchorType.Array)]
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"OnFound", AnchorType.Event)]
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
