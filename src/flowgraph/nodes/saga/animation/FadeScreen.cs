/*
 * Fades the fader object found by faderName from the from value to the to value over time seconds.
 * When that fader reports completion, the node ends and fires OnFinished. Sync goes through
 * start(), and the node stays running until the callback arrives. If no fader is found, it ends
 * and fires OnFinished at once.
 */
using System.Linq;
using Saga.Common;
using UnityEngine;
namespace flowgraph.nodes.saga.animation
{
	[FlowgraphInput(@"Sync", AnchorType.Default)]
	[System.Serializable]
	[FlowgraphOutput(@"OnFinished", AnchorType.Event)]
	public class FadeScreen : Node
	{
		public float from;

		public float time = 1f;

		public float to = 1f;

		public string faderName = @"Image-Overlay-Scene";

		protected string faderTag;
		private FadeScreenAnimation fader;

		public FadeScreen()			{

			}
        public void Sync()
        {
            start();
		}

	    public override void start()
		{
			base.start();
				
			fader = FadeScreenAnimation.find( faderName);
			if (fader)
			{
				// A new tag taken from the real-time clock marks this particular fade request.
				faderTag = Time.realtimeSinceStartup.ToString();
				fader.startFadeFromTo(from,to,time,null,OnFinished,faderTag);
			}else
			{
				end();
				SyncVia(@"OnFinished");
			}
		}

		private void OnFinished(string aTag)
		{
			// The isRunning guard drops a completion that arrives after the node has already
			// ended, so OnFinished does not fire twice.
			if (isRunning)
			{
				end();
		    	SyncVia(@"OnFinished");
			}
		}

		public override void end()
		{
			if (fader)
			{
				fader.OnFinished -= OnFinished;
			}
			base.end();
		}

		public override float GetProgress()
		{
			if (isRunning && fader)
			{
				// Progress is elapsed time divided by total time, clamped to 0..1. For example,
				// 0.5 s into a 2 s fade gives 0.25.
				return Mathf.Clamp01( fader.timeElapsed/fader.timeTotal);
			}
			return float.NegativeInfinity;
		}
	}
}
