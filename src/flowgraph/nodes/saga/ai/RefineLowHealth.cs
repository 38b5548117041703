/*
 * Keeps only the characters whose statsRel.HP is below the LowHealth threshold, writes them to
 * characters, and fires OnFound or OnNotFound depending on whether any remain. A missing input
 * counts as empty.
 */
using Saga.Common.AI;
using UnityEngine;

namespace flowgraph.nodes.saga.ai
{
    [System.Serializable]
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"OnFound", AnchorType.Event)]
    [FlowgraphOutput(@"characters", AnchorType.Array)]
    [FlowgraphInput(@"characters", AnchorType.Array)]
    [FlowgraphOutput(@"OnNotFound", AnchorType.Event)]
    public class RefineLowHealth : Node
    {
        /// <summary>
        /// The comparison is strictly less-than, so a character at exactly 0.5 is left out, while
        /// one at 0.49 is kept.
        /// </summary>
        const float LowHealth = 0.5f;

        public RefineLowHealth()
        {

        }
        public void Sync()
        {
            BattleSlots characters = getInputValue("characters", null) as BattleSlots ?? new BattleSlots();
            characters = characters.Where(c => c.statsRel.HP < LowHealth);
            setValue("characters", characters);
            SyncVia(characters.Count > 0 ? "OnFound" : "OnNotFound");
        }
	}
}
