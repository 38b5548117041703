/*
 * Flowgraph node that requests a PvA battle for the playerId input. If the request succeeds while
 * the node is still running, it sets the battleInfo output and fires OnFinished. Any non-success
 * status fires OnFailed instead.
 */
using UnityEngine;

namespace flowgraph.nodes.saga.cloud {
	[FlowgraphInput("Sync", AnchorType.Default), FlowgraphInput("playerId", AnchorType.String), FlowgraphOutput("OnFinished", AnchorType.Event), FlowgraphOutput("battleInfo", AnchorType.Other),
		FlowgraphOutput("OnFailed", AnchorType.Event)]
	public class RequestPvABattle : Node {

		public RequestPvABattle () {}

		public void Sync() { start(); }

		public override void start() {
			base.start();
			Saga.App42Web.RequestPvABattle.New(getInputString("playerId"), OnRequestFinished);
		}

		private void OnRequestFinished(SagaRequest request) {
			if(isRunning) {
				end();

				if(request.status != SagaRequest.Status.SUCCESS) {
					SyncVia("OnFailed");
					return;
				}

				setValue("battleInfo", ((Saga.App42Web.RequestPvABattle)request).Result);
				SyncVia("OnFinished");
			} 
		}// end of OnRequestFinished
	}// end of RequestPvABattle
}
