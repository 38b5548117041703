using UnityEngine;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", (AnchorType) 0)]
    [FlowgraphOutput(@"Sync", (AnchorType) 0)]
    public class DisablePlayerInput : Node
    {
        public DisablePlayerInput()
        {

        }
        public void Sync()
        {
            InputLayers.setLayerActivity(0, false);
            SyncVia(@"Sync");
        }
	}
}
