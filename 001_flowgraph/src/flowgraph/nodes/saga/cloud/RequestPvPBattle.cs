namespace flowgraph.nodes.saga.cloud {
	[FlowgraphInput("Sync", CAT.ACTION), FlowgraphInput("invaderPlayerId", CAT.STRING), FlowgraphInput("targetPlayerId", CAT.STRING), FlowgraphOutput("OnFinished", CAT.SIGNAL),
		FlowgraphOutput("battleInfo", CAT.DATA), FlowgraphOutput("OnFailed", CAT.SIGNAL)]
	public class RequestPvPBattle : Node {

		public RequestPvPBattle () {}
		
		public void Sync() { start(); }
		
		public override void start() {
			base.start();
		}
		
		private void OnRequestFinished(SagaRequest request) {
			if(isRunning) {
				end();

				if(request.status != SagaRequest.Status.SUCCESS) {
					SyncVia("OnFailed");
				}
				else {
					SyncVia("OnFinished");
					SyncVia("OnFailed");
				}

				SyncVia("OnFailed");
			}
		}// end of OnRequestFinished
	}
}
