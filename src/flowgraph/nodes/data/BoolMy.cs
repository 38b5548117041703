/*
 * Constant node that returns its bool value for any output name requested.
 */
using UnityEngine;

namespace flowgraph.nodes.data
{
	[FlowgraphOutput("Value", AnchorType.Bool)]
	[FlowgraphNode("Bool")]
	public class BoolMy : Node {
		public bool value;

		public override object getValue(string name){
			return value;
		}
	}
}
