/*
 * Holds an arbitrary object set from code and returns it for any output name requested.
 */
using UnityEngine;

namespace flowgraph.nodes.data
{
    [FlowgraphOutput("Value", AnchorType.Other)]
    public class Data : Node
    {

        [UnityEngine.HideInInspector]
		public object value;

		public override object getValue(string name){
			return value;
		}

	}
}
