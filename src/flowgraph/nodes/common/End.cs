/*
 * Ends the graph it sits in. With a parent node and SyncNode set, it ends that parent, passing
 * SyncName when the parent is an Execute so the matching output fires. Otherwise it ends every
 * node in the graph and clears the running flags without firing any output.
 */
using UnityEngine;

namespace flowgraph.nodes.common
{

	[System.Serializable]
	[FlowgraphNode("End","FF0000")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	public class End : Node {

		public bool SyncNode = true;
		public string SyncName = "Sync";

		public override void init ()
		{
			base.init ();

		}
			
		public void Sync(){
			
			if (graph.parentNode != null) {
				
				if(SyncNode){
					if (graph.parentNode is nodes.common.Execute){
						(graph.parentNode as nodes.common.Execute).end(SyncName);
					}
					else{
						graph.parentNode.end();
					}
				}
				else{
					foreach(Node n in graph.nodes){
						n.end();
					}

					graph.isRunning = false;
					graph.parentNode.isRunning = false;
				}

			} else {
				Debug.LogWarning ("The end's graph has no parent node. Ignoring.");
				foreach (Node n in graph.nodes) {
					n.end ();
				}
				graph.isRunning = false;
			}

		}

	}
}
