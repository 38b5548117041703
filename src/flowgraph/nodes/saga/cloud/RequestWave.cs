using UnityEngine;

namespace flowgraph.nodes.saga.cloud {
	[FlowgraphInput("playerId", CAT.STRING), FlowgraphInput("floorIndex", CAT.INT), FlowgraphInput("Sync", CAT.ACTION), FlowgraphOutput("OnFailed", CAT.SIGNAL),
		FlowgraphInput("waveIndex", CAT.INT), FlowgraphOutput("OnFinished", CAT.SIGNAL), FlowgraphInput("encounterId", CAT.STRING), FlowgraphOutput("isBoss", CAT.BOOL),
		FlowgraphInput("questId", CAT.STRING), FlowgraphOutput("monsters", CAT.JSON), FlowgraphOutput("isLast", CAT.BOOL)]
	public class RequestWave : Node {
	
		public RequestWave () {}

		public void Sync() { start(); }

		public override void start() {
			base.start();
			Saga.App42Web.RequestWave.New(getInputString("playerId"), getInputString("questId"), getInputString("encounterId"),
				System.Convert.ToInt32(getInputValue("floorIndex", 0)), System.Convert.ToInt32(getInputValue("waveIndex", 0)), OnRequestFinished);
		}

		private void OnRequestFinished(SagaRequest request) {
			if(isRunning) {
				end();

				if(request.status != SagaRequest.Status.SUCCESS) {
					SyncVia("OnFailed");
					return;
				}

				WaveInfo wave = ((Saga.App42Web.RequestWave)request).Result;
				setValue("monsters", wave.Monsters);
				setValue("isBoss", wave.IsBoss);
				setValue("isLast", wave.IsLast);
				SyncVia("OnFinished");
			}
		}// end of OnRequestFinished
	}
}
