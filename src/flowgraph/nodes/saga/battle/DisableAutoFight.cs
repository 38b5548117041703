using UnityEngine;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphOutput(@"Sync", (AnchorType) 0)]
    [FlowgraphInput(@"Sync", (AnchorType) 0)]
    public class DisableAutoFight : Node
    {
        public DisableAutoFight()
        {

        }
        public void Sync()
        {
            BattleController.Instance.battlePanel.setAutofightValue(false);

            SyncVia(@"Sync");
        }
	}
}
