/*
 * Flowgraph node that shows the battle-won panel on Sync and fires OnClose from the panel's
 * callback.
 */
namespace flowgraph.nodes.saga.battle.ui {
	[System.Serializable, FlowgraphInput("Sync", AnchorType.Default), FlowgraphOutput("OnClose", AnchorType.Event)]
	public class ShowBattleWon : Node {
		public ShowBattleWon() { }
		public void Sync() { BattleController.Instance.battlePanel.showBattleWon(() => SyncVia("OnClose")); }
	}
}
