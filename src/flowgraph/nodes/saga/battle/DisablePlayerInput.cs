/*
 * Deactivates input layer 0, then passes control on through Sync.
 */
using UnityEngine;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"Sync", AnchorType.Default)]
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
