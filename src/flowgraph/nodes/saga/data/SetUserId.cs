using UnityEngine;

namespace flowgraph.nodes.saga.data {
	[System.Serializable, FlowgraphInput("Sync", CAT.ACTION), FlowgraphInput("userId", CAT.STRING), FlowgraphOutput("Sync", CAT.SIGNAL)]
	public class SetUserId : Node {

		public SetUserId () { }

		public void Sync() {
			PlayerInfo.sharedInstance.userId = getInputString("userId");
			PlayerInfo.sharedInstance.Save();
			SyncVia("Sync");
		}
	}
}
