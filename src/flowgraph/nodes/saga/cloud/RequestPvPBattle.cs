/*
 * Flowgraph node that requests a PvP battle between the invaderPlayerId and targetPlayerId inputs.
 * When the callback arrives while the node is running, the node ends. It then either sets
 * battleInfo and fires OnFinished, or fires OnFailed for any status other than success.
 */
namespace flowgraph.nodes.saga.cloud {
	[FlowgraphInput("Sync", AnchorType.Default), FlowgraphInput("invaderPlayerId", AnchorType.String), FlowgraphInput("targetPlayerId", AnchorType.String), FlowgraphOutput("OnFinished", AnchorType.Event),
		FlowgraphOutput("battleInfo", AnchorType.Other), FlowgraphOutput("OnFailed", AnchorType.Event)]
	public class RequestPvPBattle : Node {

		public RequestPvPBattle () {}
		
		public void Sync() { start(); }
		
		public override void start() {
			base.start();
			Saga.App42Web.RequestPvPBattle.New(getInputString("invaderPlayerId"), getInputString("targetPlayerId"), OnRequestFinished);
		}
		
		private void OnRequestFinished(SagaRequest request) {
			if(isRunning) {
				end();

				if(request.status != SagaRequest.Status.SUCCESS) {
					SyncVia("OnFailed");
				}
				else {
					setValue("battleInfo", ((Saga.App42Web.RequestPvPBattle)request).Result);
					SyncVia("OnFinished");
				}
			}
		}// end of OnRequestFinished
	}
}
