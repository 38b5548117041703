/*
 * Constant node that returns its float value for any output name requested.
 */
using UnityEngine;

namespace flowgraph.nodes.data
{
	[FlowgraphOutput("Value", AnchorType.Float)]
	[FlowgraphNode("Float")]
	public class Float : Node {
		public float value;

		public override object getValue(string name){
			return value;
		}

	}
}
