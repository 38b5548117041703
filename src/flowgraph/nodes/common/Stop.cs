/*
 * Ends the node assigned in nodeToGo, then continues through Sync, so nodeToGo must be set before
 * Sync runs.
 */
using UnityEngine;
using flowgraph;

namespace flowgraph.nodes.common
{
	
	[System.Serializable]
	[FlowgraphNode("Stop")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	public class Stop : Node {

		public Node nodeToGo;

		public void Sync(){

			nodeToGo.end ();
			SyncVia ("Sync");

		}

	}

}
