using UnityEngine;

namespace flowgraph.nodes.saga.cloud {
	[FlowgraphInput("Sync", CAT.ACTION), FlowgraphInput("playerId", CAT.STRING), FlowgraphOutput("OnFinished", CAT.SIGNAL), FlowgraphOutput("battleInfo", CAT.DATA),
		FlowgraphOutput("OnFailed", CAT.SIGNAL)]
	public class RequestPvABattle : Node {

		public RequestPvABattle () {}

		public void Sync() { start(); }

		public override void start() {
			base.start();
			Saga.App42Web.RequestPvABattle.New(getInputString("playerId"), OnRequestFinished);
		}

		private void OnRequestFinished(SagaRequest request) {
			if(isRunning) {
				end();

				if(request.status != SagaRequest.Status.SUCCESS) {
					SyncVia("OnFailed");
					return;
				}

				setValue("battleInfo", ((Saga.App42Web.RequestPvABattle)request).Result);
				SyncVia("OnFinished");
			} 
		}// end of OnRequestFinished
	}// end of RequestPvABattle
}
