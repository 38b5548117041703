using Saga.Common.AI;
using UnityEngine;

namespace flowgraph.nodes.saga.ai
{
	[FlowgraphInput(@"Sync", (AnchorType) 0)]
	[FlowgraphOutput(@"characters", (AnchorType) 8)]
	[System.Serializable]
	[FlowgraphInput(@"characters", (AnchorType) 8)]
	[FlowgraphOutput(@"OnFound", (AnchorType) 2)]
	[FlowgraphOutput(@"OnNotFound", (AnchorType) 2)]
	public class RefineDamageDealers : Node
	{
		public RefineDamageDealers()			{

			}
        public void Sync()
        {
            BattleSlots characters = getInputValue("characters", null) as BattleSlots ?? new BattleSlots();
            characters = characters.Where(c => c.ActiveSkill != null && c.ActiveSkill.DealsDamage);
            setValue("characters", characters);
            SyncVia(characters.Count > 0 ? "OnFound" : "OnNotFound");
        }
	}
}
