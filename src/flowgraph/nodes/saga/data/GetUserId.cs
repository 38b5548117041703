using UnityEngine;

namespace flowgraph.nodes.saga.data {
	[System.Serializable, FlowgraphOutput("OnFailed", CAT.SIGNAL), FlowgraphOutput("userId", CAT.DATA), FlowgraphOutput("OnSuccess", CAT.SIGNAL), FlowgraphInput("Sync", CAT.ACTION)]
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
