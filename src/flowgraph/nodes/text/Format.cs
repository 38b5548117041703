/*
 * Fills the placeholders {0} to {5} in format with the matching inputs as text, stores the result
 * on Value and fires Sync.
 */
using UnityEngine;

namespace flowgraph.nodes.text
{
	[System.Serializable]
	[FlowgraphNode("Format")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphOutput("Value", AnchorType.String)]
	[FlowgraphOutput("Sync", AnchorType.Event)]
	[FlowgraphInput("0", AnchorType.Other)]
	[FlowgraphInput("1", AnchorType.Other)]
	[FlowgraphInput("2", AnchorType.Other)]
	[FlowgraphInput("3", AnchorType.Other)]
	[FlowgraphInput("4", AnchorType.Other)]
	[FlowgraphInput("5", AnchorType.Other)]
	public class Format:Node {
		public string format = string.Empty;

		public string getParam(int idx){
			return getInputString (idx.ToString(),string.Empty);
		}

		public void Sync(){

			string result = format ?? string.Empty;

			for (int i = 0; i <= 5; i++) {
				// Each placeholder is replaced everywhere it appears; with format "Score {0}/{1}"
				// and inputs 7 and 10, the result is "Score 7/10". Placeholders with higher
				// indexes, such as {6}, stay unchanged.
				result = result.Replace ("{" + i.ToString () + "}", getParam (i));
			}

			setValue ("Value", result);

			SyncVia ("Sync");

		}
	}

}
