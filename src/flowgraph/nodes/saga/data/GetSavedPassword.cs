using UnityEngine;

namespace flowgraph.nodes.saga.data {
	[System.Serializable, FlowgraphInput("Sync", CAT.ACTION), FlowgraphOutput("OnSuccess", CAT.SIGNAL), FlowgraphOutput("playerId", CAT.DATA), 
		FlowgraphOutput("OnFailed", CAT.SIGNAL)]
	public class GetSavedPassword : Node {

		public GetSavedPassword () { }

		public void Sync() {
			string savedPassword = PlayerInfo.sharedInstance.playerId.ToString();

			if(!string.IsNullOrEmpty(savedPassword)) {
				setValue("playerId", savedPassword);
				SyncVia("OnSuccess");
			}
			else {
				SyncVia("OnFailed");
			}
		}

	}
}
