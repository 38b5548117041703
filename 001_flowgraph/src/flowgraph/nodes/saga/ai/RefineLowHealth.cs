using Saga.Common.AI;
using UnityEngine;

namespace flowgraph.nodes.saga.ai
{
    [System.Serializable]
    [FlowgraphInput(@"Sync", (AnchorType) 0)]
    [FlowgraphOutput(@"OnFound", (AnchorType) 2)]
    [FlowgraphOutput(@"characters", (AnchorType) 8)]
    [FlowgraphInput(@"characters", (AnchorType) 8)]
    [FlowgraphOutput(@"OnNotFound", (AnchorType) 2)]
    public class RefineLowHealth : Node
    {
        public RefineLowHealth()
        {

        }
        public void Sync()
        {
            SyncVia("Sync");
        }
	}
}
