namespace flowgraph.nodes.saga.battle.ui {
	[System.Serializable, FlowgraphInput("Sync", CAT.ACTION), FlowgraphOutput("OnClose", CAT.SIGNAL)]
	public class ShowBattleWon : Node {
		public ShowBattleWon() { }
		public void Sync() { BattleController.Instance.battlePanel.showBattleWon(() => SyncVia("OnClose")); }
	}
}
