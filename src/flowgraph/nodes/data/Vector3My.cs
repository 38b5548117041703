/*
 * Exposes a vector. The outputs "X", "Y" and "Z" return single components, and any other name,
 * including "Value", returns the whole vector.
 */
using UnityEngine;

namespace flowgraph.nodes.data
{
	[FlowgraphOutput("Value", AnchorType.Other)]
	[FlowgraphOutput("X", AnchorType.Other)]
	[FlowgraphOutput("Y", AnchorType.Other)]
	[FlowgraphOutput("Z", AnchorType.Other)]
	[FlowgraphNode("Vector3")]
	public class Vector3My : Node {

		public Vector3 value = new Vector3(0f,0f,0f);

		public override object getValue(string name){

			if (name == "X") {
				return value.x;
			}
			else if (name == "Y") {
				return value.y;
			}
			else if (name == "Z"){
				return value.z;
			}

			return value;
		}
	}
}
