using UnityEngine;

namespace flowgraph.nodes.saga.data {
	[System.Serializable, FlowgraphOutput("userName", CAT.STRING), FlowgraphInput("Sync", CAT.ACTION), FlowgraphOutput("Sync", CAT.ACTION), FlowgraphOutput("userId", CAT.STRING), 
		FlowgraphOutput("userPass", CAT.STRING)]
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
