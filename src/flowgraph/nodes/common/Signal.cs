/*
 * Fires Sync repeatedly while running. start resets the timer, and each time the elapsed time
 * reaches timeTotal the output fires and a new interval is drawn. With stableSignal set, the
 * interval is always Time. Otherwise it is a random value between Time and Time plus Offset, for
 * example between 1 and 1.5 seconds.
 */
using flowgraph.nodes.data;
using UnityEngine;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphNode("Signal")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	public class Signal : Node {
		
		public bool stableSignal = true;
		public float Time = 1f;
		public float Offset;

		[System.NonSerialized][HideInInspector]
		public float timeElapsed;

		[System.NonSerialized][HideInInspector]
		public float timeTotal;

		public void Sync(){
			this.start();
		}

		override public void start(){
			
			base.start ();
			restartTimer();

		}

		public void restartTimer(){
			timeElapsed = 0;
			if (stableSignal) {
				timeTotal = Time;
			} else{
				timeTotal = Random.Range (Time, Time + Offset);
			}
		}

		override public void end(){
			base.end ();
		}

		override public void update(float dt){
			
			base.update (dt);

			if (isRunning) {

				timeElapsed = timeElapsed + dt;

				if (timeElapsed >= timeTotal) {
					SyncVia ("Sync");
					// Elapsed time restarts at zero, so any overshoot past timeTotal is discarded.
					restartTimer ();
				}

			}

		}

		public override float GetProgress ()
		{
			if (isRunning) {
					return Mathf.Clamp01(timeElapsed / timeTotal);
			}

			return float.NegativeInfinity;
		}

	}

}
