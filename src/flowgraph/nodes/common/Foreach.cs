/*
 * Walks an input collection, one item per frame. Sync copies the "Array" input into a list and
 * starts the node. If the input is null or empty, it instead ends the node and fires OnFinished at
 * once. Each update then publishes the next item, fires OnStep, and after the last item ends the
 * node and fires OnFinished.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphNode("Foreach")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphInput("Array", AnchorType.Array)]
	[FlowgraphOutput("Item", AnchorType.Other)]
	[FlowgraphOutput("OnStep", AnchorType.Event)]
	[FlowgraphOutput("OnFinished", AnchorType.Default)]
	public class Foreach : Node
	{

		private int totalElements = 0;

		private int currentElement= 0;

		private List<object> items;

		public void Sync()
		{
			currentElement = 0;
			totalElements = 0;

			object array = getInputValue("Array", null);
			if (array != null) {
                
                // The direct cast throws InvalidCastException when the input is not enumerable.
                var enumerable = (IEnumerable)array;
                items = new List<object>(enumerable.Cast<object>());
				totalElements = items.Count;

                UnityEngine.Debug.Log("ARRAY LENGTH : " + totalElements);
            }
			else {
                UnityEngine.Debug.LogWarning("INPUT ARRAY IS NULL");
			}

			if (totalElements > 0)
				start();
			else {
				end();
				SyncVia("OnFinished");
			}
		}

		override public void update(float dt)
		{
			base.update(dt);

			if (isRunning) {

				setValue("Item", items [currentElement]);
				SyncVia("OnStep");

				// Example with three items: updates one to three emit items 0, 1 and 2. After the
				// third update currentElement is 3, so OnFinished fires in that same update.
				currentElement++;

				if (currentElement >= totalElements) {
					end();
					SyncVia("OnFinished");
				}

			}

		}

		public override float GetProgress()
		{
			if (isRunning) {
				if(totalElements>0)
					return UnityEngine.Mathf.Clamp01(UnityEngine.Mathf.Round(currentElement) / UnityEngine.Mathf.Round(totalElements));
			}

			return float.NegativeInfinity;
		}


	}
}
