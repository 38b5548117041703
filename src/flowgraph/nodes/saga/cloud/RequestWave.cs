/*
 * Flowgraph node that fetches one wave for a player, quest, encounter, floor index and wave index.
 * It outputs the wave's monsters and whether the wave is a boss wave or the last one, then fires
 * OnFinished. A failed request fires OnFailed, and callbacks after the node has stopped running
 * are ignored.
 */
using UnityEngine;

namespace flowgraph.nodes.saga.cloud {
	[FlowgraphInput("playerId", AnchorType.String), FlowgraphInput("floorIndex", AnchorType.Integer), FlowgraphInput("Sync", AnchorType.Default), FlowgraphOutput("OnFailed", AnchorType.Event),
		FlowgraphInput("waveIndex", AnchorType.Integer), FlowgraphOutput("OnFinished", AnchorType.Event), FlowgraphInput("encounterId", AnchorType.String), FlowgraphOutput("isBoss", AnchorType.Bool),
		FlowgraphInput("questId", AnchorType.String), FlowgraphOutput("monsters", AnchorType.Array), FlowgraphOutput("isLast", AnchorType.Bool)]
	public class RequestWave : Node {
	
		public RequestWave () {}

		public void Sync() { start(); }

		public override void start() {
			base.start();
			// Unset index inputs default to 0. Values pass through Convert.ToInt32, so doubles are
			// rounded, turning 2.0 into 2, while a non-numeric string throws.
			Saga.App42Web.RequestWave.New(getInputString("playerId"), getInputString("questId"), getInputString("encounterId"),
				System.Convert.ToInt32(getInputValue("floorIndex", 0)), System.Convert.ToInt32(getInputValue("waveIndex", 0)), OnRequestFinished);
		}

		private void OnRequestFinished(SagaRequest request) {
			if(isRunning) {
				end();

				if(request.status != SagaRequest.Status.SUCCESS) {
					SyncVia("OnFailed");
					return;
				}

				WaveInfo wave = ((Saga.App42Web.RequestWave)request).Result;
				setValue("monsters", wave.Monsters);
				setValue("isBoss", wave.IsBoss);
				setValue("isLast", wave.IsLast);
				SyncVia("OnFinished");
			}
		}// end of OnRequestFinished
	}
}
