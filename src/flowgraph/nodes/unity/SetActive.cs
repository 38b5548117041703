/*
 * Sets the active state of the "Object" input to Active and continues through Sync. Without a
 * GameObject on the input, the flow stops here with no output.
 */
using UnityEngine;

namespace flowgraph.nodes.unity
{

    [FlowgraphNode("SetActive")]
    [FlowgraphInput("Sync", AnchorType.Default)]
    [FlowgraphInput("Object", AnchorType.Other)]
    [FlowgraphOutput("Sync", AnchorType.Default)]
    public class SetActive : Node {

		public bool Active = true;

		public void Sync(){

			GameObject o = getInputValue ("Object",null) as GameObject;

			if (o != null) {
				o.SetActive (Active);
				SyncVia ("Sync");
			} else {
				return;
			}
		}

	}

}
