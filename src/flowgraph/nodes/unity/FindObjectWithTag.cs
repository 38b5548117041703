/*
 * Looks up a GameObject by Tag with GameObject.FindGameObjectWithTag. A match is written straight
 * onto the "Object" output before On Found fires; otherwise On not Found fires.
 */
using UnityEngine;

namespace flowgraph.nodes.unity
{

    [FlowgraphNode("FindObjectWithTag")]
    [FlowgraphInput("Sync", AnchorType.Default)]
    [FlowgraphOutput("Object", AnchorType.Other)]
	[FlowgraphOutput("On Found", AnchorType.Event)]
	[FlowgraphOutput("On not Found", AnchorType.Event)]
    public class FindObjectWithTag : Node {

		public string Tag;

		public void Sync(){
			
			GameObject o = GameObject.FindGameObjectWithTag (Tag);

			if (o != null) {
				getOutputByTitle ("Object").Value = o;
				SyncVia ("On Found");
			} else {
				SyncVia ("On not Found");
			}

		}

	}

}
