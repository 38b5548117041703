/*
 * Restarts the node's own graph: it stops the graph, then starts it again through the input named
 * SyncName.
 */
using UnityEngine;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphNode("Restart")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	public class Restart : Node {

		public string SyncName = "Sync";

		public void Sync(){

			graph.Stop ();
			graph.startGraph (SyncName);

		}

	}
}
