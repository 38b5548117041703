/*
 * Flowgraph node that sets the userId output to the saved user id and fires OnSuccess when its
 * string form is non-empty. Otherwise it fires OnFailed without setting the output.
 */
using UnityEngine;

namespace flowgraph.nodes.saga.data {
	[System.Serializable, FlowgraphOutput("OnFailed", AnchorType.Event), FlowgraphOutput("userId", AnchorType.Other), FlowgraphOutput("OnSuccess", AnchorType.Event), FlowgraphInput("Sync", AnchorType.Default)]
	public class GetUserId : Node {

		public GetUserId () { }
		
		public void Sync() {
			string savedUserId = PlayerInfo.sharedInstance.userId.ToString();
			if(!string.IsNullOrEmpty(savedUserId)) {
				setValue("userId", savedUserId);
				SyncVia("OnSuccess");
			} else {
				SyncVia("OnFailed");
			}
		}
	}
}
