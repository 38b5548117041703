/*
 * Flowgraph node that opens the battle-lost panel on Sync. It continues through OnOk or OnRestart,
 * depending on which callback the panel invokes.
 */
namespace flowgraph.nodes.saga.battle.ui {
	[System.Serializable, FlowgraphInput("Sync", AnchorType.Default), FlowgraphOutput("OnOk", AnchorType.Event), FlowgraphOutput("OnRestart", AnchorType.Event)]
	public class ShowBattleLost : Node {
		public ShowBattleLost() { }
		public void Sync() { BattleController.Instance.battlePanel.showBattleLost(() => SyncVia("OnOk"), () => SyncVia("OnRestart")); }
	}
}
