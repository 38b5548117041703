/*
 * Flowgraph node that sets PlayerInfo's user id from the userId input, saves PlayerInfo, then
 * continues through Sync.
 */
using UnityEngine;

namespace flowgraph.nodes.saga.data {
	[System.Serializable, FlowgraphInput("Sync", AnchorType.Default), FlowgraphInput("userId", AnchorType.String), FlowgraphOutput("Sync", AnchorType.Event)]
	public class SetUserId : Node {

		public SetUserId () { }

		public void Sync() {
			PlayerInfo.sharedInstance.userId = getInputString("userId");
			PlayerInfo.sharedInstance.Save();
			SyncVia("Sync");
		}
	}
}
