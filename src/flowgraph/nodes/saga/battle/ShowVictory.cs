/*
 * Starts the node, asks the battle panel to show the victory display, and, when the panel calls
 * back, ends the node and fires OnFinished.
 */
using Saga.Common.AI;
using UnityEngine;

namespace flowgraph.nodes.saga.battle
{
    [System.Serializable]
	[FlowgraphInput(@"Sync", AnchorType.Default)]
	[FlowgraphOutput(@"OnFinished", AnchorType.Event)]
	public class ShowVictory : Node
	{
        public ShowVictory()			{

			}
        public void Sync()
        {
            start();
            BattleController.Instance.battlePanel.showVictory(OnFinished);
        }

        private void OnFinished()
        {
            end();
            SyncVia(@"OnFinished");
        }
	}
}
