using Saga.App42Web;
using Saga.Database.Entities;

namespace flowgraph.nodes.saga.cloud {
	[FlowgraphOutput("userId", CAT.STRING), FlowgraphOutput("OnFailed", CAT.SIGNAL), FlowgraphOutput("OnFinished", CAT.SIGNAL), FlowgraphInput("userName", CAT.STRING),
		FlowgraphInput("Sync", CAT.ACTION), FlowgraphOutput("userName", CAT.STRING)]
	public class RequestUser : Node {
		public RequestUser() { }
		public void Sync() { SyncVia("OnFailed"); }
	}
}
