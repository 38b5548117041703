/*
 * Flowgraph node that sets its playerId output to the saved player id and fires OnSuccess. If the
 * id's string form is empty it fires OnFailed instead. This is the same check as GetPlayerId,
 * without the error log.
 */
using UnityEngine;

namespace flowgraph.nodes.saga.data {
	[System.Serializable, FlowgraphInput("Sync", AnchorType.Default), FlowgraphOutput("OnSuccess", AnchorType.Event), FlowgraphOutput("playerId", AnchorType.Other), 
		FlowgraphOutput("OnFailed", AnchorType.Event)]
	public class GetSavedPassword : Node {

		public GetSavedPassword () { }

		public void Sync() {
			string playerId = PlayerInfo.sharedInstance.playerId.ToString();

			if(!string.IsNullOrEmpty(playerId)) {
				setValue("playerId", playerId);
				SyncVia("OnSuccess");
			}
			else {
				SyncVia("OnFailed");
			}
		}

	}
}
