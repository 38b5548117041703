/*
 * Passes flow on after Time seconds. Sync resets the counter and starts the node, and update adds
 * dt until the total reaches Time, then ends the node and fires Sync.
 */
using flowgraph.nodes.data;
using UnityEngine;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphNode("Delay")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	public class Delay : Node {

		public float Time;

		[System.NonSerialized][HideInInspector]
		public float timeElapsed;

		public void Sync(){
			timeElapsed = 0;
			this.start();
		}

		override public void update(float dt){
			base.update (dt);

			if(isRunning){

				timeElapsed+=dt;

				if(timeElapsed >= Time){
					end();
					SyncVia("Sync");
				}

			}

		}

		public override float GetProgress ()
		{
			// Outside a run, progress reports PositiveInfinity rather than a fraction.
			if (isRunning)
				return Mathf.Clamp01(timeElapsed/Time);

			return float.PositiveInfinity;
		}

	}
}
