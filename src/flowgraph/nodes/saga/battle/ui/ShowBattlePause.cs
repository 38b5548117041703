/*
 * Flowgraph node that opens the battle pause panel on Sync. It continues through OnClose when the
 * panel calls back.
 */
using UnityEngine;

namespace flowgraph.nodes.saga.battle.ui {
	[System.Serializable, FlowgraphOutput("OnClose", AnchorType.Event), FlowgraphInput("Sync", AnchorType.Default)]
	public class ShowBattlePause : Node {
		public ShowBattlePause() { }
		public void Sync() { BattleController.Instance.battlePanel.showPause(() => SyncVia("OnClose")); }
	}
}
