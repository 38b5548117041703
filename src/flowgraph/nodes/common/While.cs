/*
 * Iterates an input collection on demand. Sync snapshots the "Array" input, publishes Length and
 * emits the first item. Each further Increment call emits the next Item and Index through OnStep.
 * end is overridden to fire OnFinished, so both an empty input and reaching the last item finish
 * through that output.
 */
using System.Linq;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphNode("While")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphInput("Array", AnchorType.Array)]
	[FlowgraphInput("Increment", AnchorType.Function)]
	[FlowgraphOutput("Length", AnchorType.Integer)]
	[FlowgraphOutput("Item", AnchorType.Other)]
	[FlowgraphOutput("Index", AnchorType.Integer)]
	[FlowgraphOutput("OnStep", AnchorType.Event)]
	[FlowgraphOutput("OnFinished", AnchorType.Default)]
	public class While : Node
	{
		
		private int totalElements = 0;
		private int currentElement= 0;
		private object[] items;

		public void Sync()
		{
			currentElement = 0;
			totalElements = 0;

			object array = getInputValue("Array");
			if (array != null)
			{
				System.Collections.IEnumerable data = array as System.Collections.IEnumerable;
				// OfType skips null elements, so Length counts only non-null entries; for example,
				// a, null, b gives 2.
				items = data.OfType<object>().ToArray();
				totalElements = items.Length;
			}

			setValue("Length", totalElements);

			if (totalElements > 0)
			{
				start();
				Increment();
			}
			else
			{
				end();
			}
		}

		override public void start()
		{
			base.start();
		}

		override public void end()
		{
			base.end();
			SyncVia("OnFinished");
		}

		void Increment()
		{

				setValue("Item", items[currentElement]);
				setValue("Index", currentElement);
				SyncVia("OnStep");

				currentElement++;
			
				// With a single item, the first Increment emits it and then ends the node in the
				// same call.
				if (currentElement >= totalElements)
				{
					end();
				}
			

		}

		public override float GetProgress()
		{
			if (isRunning)
			{
				if(totalElements > 0)
					return UnityEngine.Mathf.Clamp01(UnityEngine.Mathf.Round(currentElement) / UnityEngine.Mathf.Round(totalElements));
			}

			return float.NegativeInfinity;
		}

	}
}
