/*
 * Starts itself as soon as its graph starts and marks itself as accepting events. The code in this
 * class fires none of its outputs.
 */
using UnityEngine;

namespace flowgraph.nodes.unity
{

    [FlowgraphOutput("OnEnable", AnchorType.Default)]
    [FlowgraphOutput("OnDisable", AnchorType.Default)]
    [FlowgraphOutput("OnQuit", AnchorType.Default)]
    [FlowgraphOutput("OnPause", AnchorType.Default)]
    [FlowgraphOutput("OnResume", AnchorType.Default)]
    [FlowgraphNode("ComponentListener")]
    public class ComponentListener:Node {

		public float TimeToWait;

		public override void init ()
		{
			base.init ();
			acceptsEvents = true;
		}

		public override void OnStarted ()
		{
			base.OnStarted ();
			start ();
		}

	}

}
