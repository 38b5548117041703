/*
 * Converts the "data" input to text with ToString, using an empty string when the input is null,
 * stores the text on "result" and continues through Sync.
 */
namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphInput("data", AnchorType.Other)]
	[FlowgraphOutput("result", AnchorType.String)]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	public class ToString : Node
	{
		public void Sync(){
			
			//get input
			object data = getInputValue ("data", null);
            string result = data!=null?data.ToString():string.Empty;

			setValue ("result", result);
			SyncVia ("Sync");  
		}

	}
}
