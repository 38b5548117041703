/*
 * Flowgraph node that reads the saved player id from PlayerInfo. If its string form is non-empty,
 * the node sets the output and fires OnSuccess; otherwise it logs an error and fires OnFailed.
 */
using UnityEngine;

namespace flowgraph.nodes.saga.data
{
	[System.Serializable]
	[FlowgraphOutput("OnSuccess", AnchorType.Event), FlowgraphInput("Sync", AnchorType.Default), FlowgraphOutput("OnFailed", AnchorType.Event), FlowgraphOutput("playerId", AnchorType.String)]
	public class GetPlayerId : Node 
	{
		public GetPlayerId () { }

		public void Sync() {
			string playerId = PlayerInfo.sharedInstance.playerId.ToString();

			if(!string.IsNullOrEmpty(playerId)) {
				setValue("playerId", playerId);
				SyncVia("OnSuccess");
			} else {
				Debug.LogError("Player id is NULL");
				SyncVia("OnFailed");
			}
		}
	}// end of GetPlayerId
}
