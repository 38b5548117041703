namespace flowgraph.nodes.saga.data {
	[System.Serializable, FlowgraphNode("SetOrUpdateServerInfo"), FlowgraphInput("serverInfo", CAT.DATA), FlowgraphInput("Sync", CAT.ACTION), FlowgraphOutput("Sync", CAT.ACTION)]
	public class SetOrUpdateServerInfo : Node {

		public void Sync() {
			object info = getInputValue("serverInfo");
			ServerInfo serverInfo = info as ServerInfo;
			if(serverInfo != null)
				PlayerInfo.sharedInstance.clientInfo.setServerInfo(serverInfo);
			else
				GameConsole.LogError("Server Info is NULL!");

			SyncVia("Sync");
		}

		public SetOrUpdateServerInfo () { }
	}
}
