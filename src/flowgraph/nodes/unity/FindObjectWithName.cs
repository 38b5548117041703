/*
 * Looks up a GameObject by Name with GameObject.Find. A match is written straight onto the
 * "Object" output before On Found fires; otherwise On not Found fires.
 */
using UnityEngine;

namespace flowgraph.nodes.unity
{

    [FlowgraphNode("FindObjectWithName")]
    [FlowgraphInput("Sync", AnchorType.Default)]
    [FlowgraphOutput("Object", AnchorType.Other)]
    [FlowgraphOutput("On Found", AnchorType.Event)]
    [FlowgraphOutput("On not Found", AnchorType.Event)]
    public class FindObjectWithName : Node {

		public string Name;

		public void Sync(){
			
			GameObject o = GameObject.Find (Name);

			if (o != null) {
				getOutputByTitle ("Object").Value = o;
				SyncVia ("On Found");
			} else {
				SyncVia ("On not Found");
			}

		}

	}

}
