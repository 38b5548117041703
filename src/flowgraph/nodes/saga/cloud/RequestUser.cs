/*
 * Flowgraph node that requests a user record for the userName input. A successful response while
 * the node is running sets the userId and userName outputs from the returned user and fires
 * OnFinished. A non-success status fires OnFailed, and late callbacks are ignored.
 */
using Saga.App42Web;
using Saga.Database.Entities;

namespace flowgraph.nodes.saga.cloud {
	[FlowgraphOutput("userId", AnchorType.String), FlowgraphOutput("OnFailed", AnchorType.Event), FlowgraphOutput("OnFinished", AnchorType.Event), FlowgraphInput("userName", AnchorType.String),
		FlowgraphInput("Sync", AnchorType.Default), FlowgraphOutput("userName", AnchorType.String)]
	public class RequestUser : Node {
		public RequestUser() { }
		public void Sync() { start(); }

		public override void start() {
			base.start();
			Saga.App42Web.RequestUser.New(getInputString("userName"), OnRequestFinished);
		}

		private void OnRequestFinished(SagaRequest request) {
			if(isRunning) {
				end();

				if(request.status != SagaRequest.Status.SUCCESS) {
					SyncVia("OnFailed");
					return;
				}

				Saga.App42Web.RequestUser.User user = ((Saga.App42Web.RequestUser)request).Result;
				setValue("userId", user.userId);
				setValue("userName", user.userName);
				SyncVia("OnFinished");
			}
		}
	}
}
