/*
 * Flowgraph node that writes the playerId input into PlayerInfo and calls Save before continuing
 * through Sync.
 */
using UnityEngine;

namespace flowgraph.nodes.saga.data
{
	[System.Serializable, FlowgraphInput("Sync", AnchorType.Default), FlowgraphOutput("Sync", AnchorType.Event), FlowgraphInput("playerId", AnchorType.String)]
	public class SetPlayerId : Node 
	{
		public SetPlayerId () { }

		public void Sync() {
			PlayerInfo.sharedInstance.playerId = getInputString("playerId");
			PlayerInfo.sharedInstance.Save();
			SyncVia("Sync");
		}
	}
}
