/*
 * Keeps only the characters whose active skill exists and heals, writes that subset to characters,
 * and fires OnFound if at least one remains or OnNotFound if none do. A missing or mistyped input
 * counts as an empty set.
 */
using Saga.Common.AI;
using UnityEngine;

namespace flowgraph.nodes.saga.ai
{
    [System.Serializable]
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"OnFound", AnchorType.Event)]
    [FlowgraphInput(@"characters", AnchorType.Array)]
    [FlowgraphOutput(@"OnNotFound", AnchorType.Event)]
    [FlowgraphOutput(@"characters", AnchorType.Array)]
    public class RefineHealers : Node
    {
        public RefineHealers()
        {

        }

        public void Sync()
        {
            BattleSlots characters = getInputValue("characters", null) as BattleSlots ?? new BattleSlots();
            // The ActiveSkill null check short-circuits, so characters without a skill are
            // filtered out safely.
            characters = characters.Where(c => c.ActiveSkill != null && c.ActiveSkill.Heals);
            setValue("characters", characters);
            SyncVia(characters.Count > 0 ? "OnFound" : "OnNotFound");
        }
	}
}
