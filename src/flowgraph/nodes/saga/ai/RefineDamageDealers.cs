/*
 * Keeps only the characters whose active skill exists and deals damage, writes that subset to
 * characters, and fires OnFound if at least one remains or OnNotFound if none do. A missing input
 * counts as empty.
 */
using Saga.Common.AI;
using UnityEngine;

namespace flowgraph.nodes.saga.ai
{
	[FlowgraphInput(@"Sync", AnchorType.Default)]
	[FlowgraphOutput(@"characters", AnchorType.Array)]
	[System.Serializable]
	[FlowgraphInput(@"characters", AnchorType.Array)]
	[FlowgraphOutput(@"OnFound", AnchorType.Event)]
	[FlowgraphOutput(@"OnNotFound", AnchorType.Event)]
	public class RefineDamageDealers : Node
	{
		public RefineDamageDealers()			{

			}
        public void Sync()
        {
            BattleSlots characters = getInputValue("characters", null) as BattleSlots ?? new BattleSlots();
            // ActiveSkill is null-checked first, so characters with no active skill are dropped
            // instead of being dereferenced.
            characters = characters.Where(c => c.ActiveSkill != null && c.ActiveSkill.DealsDamage);
            setValue("characters", characters);
            SyncVia(characters.Count > 0 ? "OnFound" : "OnNotFound");
        }
	}
}
