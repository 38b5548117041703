using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphNode("Queue")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphInput("Item", AnchorType.Array)]
	[FlowgraphInput("Increment", AnchorType.Function)]
	[FlowgraphOutput("Item", AnchorType.Other)]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	public class Queue:Node {


		Queue<object> queue = new Queue<object>();

		public void Sync(){

			Debug.Log ("USER JOINED");
			object item = getInputValue ("Item",null) as object;

			queue.Enqueue (item);

			if (!isRunning) {
				start ();
				Increment ();
			}

		}

		public void Increment(){

			if (queue.Count > 0) {
				
				object o = queue.Dequeue ();
				setValue ("Item", (object)o);
				SyncVia ("Sync");

			} else {
				end ();
			}

		}

	}
}
