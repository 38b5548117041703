/*
 * Constant node that returns its int value for any output name requested.
 */
using UnityEngine;

namespace flowgraph.nodes.data
{
	[FlowgraphOutput("Value", AnchorType.Integer)]
	[FlowgraphNode("Number")]
	public class Number : Node {
		public int value;

		public override object getValue(string name){
			return value;
		}

	}
}
