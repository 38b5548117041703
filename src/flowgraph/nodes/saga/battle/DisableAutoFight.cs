/*
 * Switches the battle panel's auto-fight setting off, then passes control on through Sync.
 */
using UnityEngine;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphOutput(@"Sync", AnchorType.Default)]
    [FlowgraphInput(@"Sync", AnchorType.Default)]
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
