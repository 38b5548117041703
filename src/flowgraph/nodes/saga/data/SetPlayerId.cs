using UnityEngine;

namespace flowgraph.nodes.saga.data
{
	[System.Serializable, FlowgraphInput("Sync", CAT.ACTION), FlowgraphOutput("Sync", CAT.SIGNAL), FlowgraphInput("playerId", CAT.STRING)]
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
