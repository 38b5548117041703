/*
 * Entry point of a graph: Sync fires the Sync output. This class does not read SyncName.
 */
using UnityEngine;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphNode("Start","FF0000")]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	public class Start : Node {

		public string SyncName = "Sync";

		public void Sync(){
			SyncVia ("Sync");
		}

	}
}
