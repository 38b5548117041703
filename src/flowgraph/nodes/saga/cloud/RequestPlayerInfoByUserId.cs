/*
 * Flowgraph node that looks up a player by the userId input using an asynchronous request. On
 * success it sets the player id, level and avatar outputs and fires OnFinished. Any other status
 * fires OnFailed. A callback that arrives after the node has stopped running does nothing.
 */
using Saga.App42Web;
using Saga.Database.Entities;

namespace flowgraph.nodes.saga.cloud
{
	[FlowgraphOutput("playerLevel", AnchorType.Integer), FlowgraphInput("Sync", AnchorType.Default), FlowgraphOutput("playerAvatarUrl", AnchorType.String), FlowgraphOutput("playerId", AnchorType.String),
		FlowgraphInput("userId", AnchorType.String), FlowgraphOutput("OnFinished", AnchorType.Event), FlowgraphOutput("OnFailed", AnchorType.Event)]
	public class RequestPlayerInfoByUserId : Node 
	{
		public RequestPlayerInfoByUserId () {}

		public void Sync() { start(); }

		public override void start() {
			base.start();
			Saga.App42Web.RequestPlayerInfoByUserId.New(getInputString("userId"), OnRequestFinished);
		}

		private void OnRequestFinished(SagaRequest request) {
			if(isRunning) {
				end();

				if(request.status != SagaRequest.Status.SUCCESS) {
					SyncVia("OnFailed");
					return;
				}

				// The callback receives the base SagaRequest, so it is cast back to this request
				// type to read the Player result.
				Saga.Database.Entities.Player player = ((Saga.App42Web.RequestPlayerInfoByUserId)request).Result;

				// Set outputs
				setValue("playerId", player.Id.ToString());
				setValue("playerAvatarUrl", "http://google.images.com");
				setValue("playerLevel", player.Level);

				// Sync through!
				SyncVia("OnFinished");
			}
		}
	}
}
