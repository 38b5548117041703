/*
 * Flowgraph node that reloads saved player info and branches on whether the user info is valid.
 * Invalid info logs an error, sets the device name as userName together with the saved password,
 * and fires OnNewUser. Valid info sets the saved name and password and fires OnOldUser.
 */
using UnityEngine;

namespace flowgraph.nodes.saga.data {
	[System.Serializable, FlowgraphOutput("userPass", AnchorType.String), FlowgraphOutput("OnNewUser", AnchorType.Event), FlowgraphOutput("userName", AnchorType.String), FlowgraphInput("Sync", AnchorType.Default),
		FlowgraphOutput("OnOldUser", AnchorType.Event)]
	public class GetUserEx : Node {

		public GetUserEx () { }
		
		public void Sync() {
			PlayerInfo.sharedInstance.Load();

			string userName = PlayerInfo.sharedInstance.userName.ToString();
			string userPass = PlayerInfo.sharedInstance.userPass.ToString();

			if(!PlayerInfo.sharedInstance.isUserInfoValid()) {
				Debug.LogError("Invalid user info");

				userName = PlayerInfo.sharedInstance.deviceName;

				setValue("userName", userName);
				setValue("userPass", userPass);
				
				SyncVia("OnNewUser");
			} else {
				setValue("userName", userName);
				setValue("userPass", userPass);
				SyncVia("OnOldUser");
			}
		}
	}
}
