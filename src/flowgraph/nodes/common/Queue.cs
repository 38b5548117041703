/*
 * Feeds items out one at a time. Each Sync enqueues the "Item" input, and if the node is idle it
 * starts and emits the first item at once. Later items wait until Increment is called, which emits
 * the next one or ends the node when the queue is empty.
 */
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
			object item = getInputValue ("Item",null);

			queue.Enqueue (item);

			if (!isRunning) {
				start ();
				Increment ();
			}

		}

		public void Increment(){

			if (queue.Count > 0) {
				
				setValue ("Item", queue.Dequeue ());
				SyncVia ("Sync");

			} else {
				end ();
			}

		}

	}
}
