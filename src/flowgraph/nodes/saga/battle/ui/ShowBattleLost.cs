namespace flowgraph.nodes.saga.battle.ui {
	[System.Serializable, FlowgraphInput("Sync", CAT.ACTION), FlowgraphOutput("OnOk", CAT.SIGNAL), FlowgraphOutput("OnRestart", CAT.SIGNAL)]
	public class ShowBattleLost : Node {
		public ShowBattleLost() { }
		public void Sync() { BattleController.Instance.battlePanel.showBattleLost(() => SyncVia("OnOk"), () => SyncVia("OnRestart")); }
	}
}
