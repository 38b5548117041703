using Saga.Common.AI;
using UnityEngine;

namespace flowgraph.nodes.saga.ai
{
    [System.Serializable]
    [FlowgraphInput(@"Sync", (AnchorType) 0)]
    [FlowgraphOutput(@"character", (AnchorType) 7)]
    [FlowgraphInput(@"characters", (AnchorType) 8)]
    [FlowgraphOutput(@"OnValid", (AnchorType) 2)]
    [FlowgraphOutput(@"OnInvalid", (AnchorType) 2)]
    public class Pick : Node
    {
        public Pick()
        {

        }
        public void Sync()
        {
            BattleSlots characters = getInputValue("characters", null) as BattleSlots;
            if (characters == null || characters.Count == 0)
            {
                SyncVia(@"OnInvalid");
                return;
            }
            setValue("character", characters[0]);
            SyncVia(@"OnValid");
        }
	}
}
