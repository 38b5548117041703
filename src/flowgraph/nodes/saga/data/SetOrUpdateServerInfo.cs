/*
 * Flowgraph node that stores the serverInfo input in PlayerInfo's client info. A missing input, or
 * one that is not a ServerInfo, fails the `as` cast and only logs an error. In either case the
 * node continues through Sync.
 */
namespace flowgraph.nodes.saga.data {
	[System.Serializable, FlowgraphNode("SetOrUpdateServerInfo"), FlowgraphInput("serverInfo", AnchorType.Other), FlowgraphInput("Sync", AnchorType.Default), FlowgraphOutput("Sync", AnchorType.Default)]
	public class SetOrUpdateServerInfo : Node {

		public void Sync() {
			ServerInfo serverInfo = getInputValue("serverInfo") as ServerInfo;
			if(serverInfo != null)
				PlayerInfo.sharedInstance.clientInfo.setServerInfo(serverInfo);
			else
				GameConsole.LogError("Server Info is NULL!");

			SyncVia("Sync");
		}

		public SetOrUpdateServerInfo () { }
	}
}
