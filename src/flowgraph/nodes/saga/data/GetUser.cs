/*
 * Flowgraph node that reloads saved player info, then copies the user id, name and password as
 * strings to its outputs. It always continues through its Sync output. No validity check is made,
 * so empty values pass through unchanged.
 */
using UnityEngine;

namespace flowgraph.nodes.saga.data {
	[System.Serializable, FlowgraphOutput("userName", AnchorType.String), FlowgraphInput("Sync", AnchorType.Default), FlowgraphOutput("Sync", AnchorType.Default), FlowgraphOutput("userId", AnchorType.String), 
		FlowgraphOutput("userPass", AnchorType.String)]
	public class GetUser : Node
	{
		public GetUser () { }

		public void Sync() {
			PlayerInfo.sharedInstance.Load();
			
			string userId = PlayerInfo.sharedInstance.userId.ToString();
			string userName = PlayerInfo.sharedInstance.userName.ToString();
			string userPass = PlayerInfo.sharedInstance.userPass.ToString();
			
			setValue("userId", userId);
			setValue("userName", userName);
			setValue("userPass", userPass);
			
			SyncVia("Sync");
	  	}
	}
}
