/*
 * Fires its four outputs in order, one per update. After Sync starts the node, updates one to four
 * fire Sync1 to Sync4, and the fifth update ends the node.
 */
using UnityEngine;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphNode("Sequence")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphOutput("Sync1", AnchorType.Default)]
	[FlowgraphOutput("Sync2", AnchorType.Default)]
	[FlowgraphOutput("Sync3", AnchorType.Default)]
	[FlowgraphOutput("Sync4", AnchorType.Default)]
	public class Sequence:Node {

		int idx;

		public void Sync(){
			start ();
		}

		override public void start(){
			base.start ();
			idx = 0;
		}

		override public void update(float dt){

			base.update (dt);
			if (!isRunning) return;

			if (idx < 4) {
				idx++;
				// Index 0 is left empty because idx is raised before the lookup, so the first
				// lookup uses index 1.
				string[] connections = new string[]{ string.Empty,
					"Sync1", "Sync2", "Sync3", "Sync4"
				};
				SyncVia (connections [idx]);
			} else {
				end ();
			}

		}

	}
}
