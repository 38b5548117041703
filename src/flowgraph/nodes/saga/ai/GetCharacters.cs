/*
 * Writes every occupied slot with a living occupant, taken from the battle controller, to the
 * characters output, then continues through Sync. That array output matches the characters input
 * read by the Refine nodes.
 */
using Saga.Common.AI;
using UnityEngine;

namespace flowgraph.nodes.saga.ai
{
    [System.Serializable]
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"characters", AnchorType.Array)]
    [FlowgraphOutput(@"Sync", AnchorType.Default)]
    public class GetCharacters : Node
    {
        public GetCharacters()
        {

        }


        public void Sync()
        {
            setValue("characters", BattleController.Instance.AllSlots.AllNotEmpty().Alive());
            SyncVia(@"Sync");
        }
	}
}
