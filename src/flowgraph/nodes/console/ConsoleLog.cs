/*
 * Writes the "text" input to GameConsole, with null as the fallback passed to getInputString, then
 * continues through Sync.
 */
using UnityEngine;

namespace flowgraph.nodes.console
{

	[System.Serializable]
	[FlowgraphNode("Log")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphInput("text", AnchorType.String)]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	public class ConsoleLog : Node
	{
		public void Sync(){
			
			//get input
			string textToBeLogged = getInputString ("text", null);

			GameConsole.Log (textToBeLogged);

            SyncVia("Sync");
		}

	}

}
