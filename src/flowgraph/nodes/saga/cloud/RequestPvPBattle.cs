namespace flowgraph.nodes.saga.cloud {
	[FlowgraphInput("Sync", CAT.ACTION), FlowgraphInput("invaderPlayerId", CAT.STRING), FlowgraphInput("targetPlayerId", CAT.STRING), FlowgraphOutput("OnFinished", CAT.SIGNAL),
		FlowgraphOutput("battleInfo", CAT.DATA), FlowgraphOutput("OnFailed", CAT.SIGNAL)]
	public class RequestPvPBattle : Node {

		public RequestPvPBattle () {}
		
		public void Sync() { start(); }
		
		public override void start() {
			base.start();
			Saga.App42Web.RequestPvPBattle.New(getInputString("invaderPlayerId"), getInputString("targetPlayerId"), OnRequestFinished);
		}
		
		private void OnRequestFinished(SagaRequest request) {
			if(isRunning) {
				end();

				if(request.status != SagaRequest.Status.SUCCESS) {
					SyncVia("OnFailed");
				}
				else {
					setValue("battleInfo", ((Saga.App42Web.RequestPvPBattle)request).Result);
					SyncVia("OnFinished");
				}
			}
		}// end of OnRequestFinished
	}
}
