using UnityEngine;

namespace flowgraph.nodes.saga.battle.ui {
	[System.Serializable, FlowgraphOutput("OnClose", CAT.SIGNAL), FlowgraphInput("Sync", CAT.ACTION)]
	public class ShowBattlePause : Node {
		public ShowBattlePause() { }
		public void Sync() { BattleController.Instance.battlePanel.showPause(() => SyncVia("OnClose")); }
	}
}
