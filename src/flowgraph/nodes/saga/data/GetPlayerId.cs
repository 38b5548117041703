using UnityEngine;

namespace flowgraph.nodes.saga.data
{
	[System.Serializable]
	[FlowgraphOutput("OnSuccess", CAT.SIGNAL), FlowgraphInput("Sync", CAT.ACTION), FlowgraphOutput("OnFailed", CAT.SIGNAL), FlowgraphOutput("playerId", CAT.STRING)]
	public class GetPlayerId : Node 
	{
		public GetPlayerId () { }

		public void Sync() {
			string playerId = PlayerInfo.sharedInstance.playerId.ToString();

			if(!string.IsNullOrEmpty(playerId)) {
				setValue("playerId", playerId);
				SyncVia("OnSuccess");
			} else {
				Debug.LogError("Player id is NULL");
				SyncVia("OnFailed");
			}
		}
	}// end of GetPlayerId
}
