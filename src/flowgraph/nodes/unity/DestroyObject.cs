/*
 * Destroys the GameObject on the "Object" input after TimeToWait seconds, and continues through
 * Sync at once, whether or not an object was given.
 */
using UnityEngine;

namespace flowgraph.nodes.unity
{

    [FlowgraphNode("DestroyObject")]
    [FlowgraphInput("Sync", AnchorType.Default)]
    [FlowgraphInput("Object", AnchorType.Other)]
    [FlowgraphOutput("Sync", AnchorType.Default)]
    public class DestroyObject : Node {

		public float TimeToWait;

		public void Sync(){

			GameObject o = getInputValue ("Object") as GameObject;

			if (o != null) {
				GameObject.Destroy (o, TimeToWait);
			}

			SyncVia ("Sync");

		}

	}

}
