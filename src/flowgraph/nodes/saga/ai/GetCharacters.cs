using Saga.Common.AI;
using UnityEngine;

namespace flowgraph.nodes.saga.ai
{
    [System.Serializable]
    [FlowgraphInput(@"Sync", (AnchorType) 0)]
    [FlowgraphOutput(@"characters", (AnchorType) 8)]
    [FlowgraphOutput(@"Sync", (AnchorType) 0)]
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
