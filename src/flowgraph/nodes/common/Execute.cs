/*
 * Runs a child graph as a single node. init and start link the child back to this node so End
 * nodes inside the child can reach it. start forwards the input name to the child's startGraph,
 * and update forwards dt, so the child only advances while this node is being updated. The end
 * overloads stop the child and fire an output.
 */
using UnityEngine;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphNode("Graph")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	public class Execute : Node {

		public Graph childGraph;

		/// <summary>
		/// Collects the child graph's End nodes that would end this node through a named output,
		/// meaning SyncNode is set and SyncName is non-empty.
		/// </summary>
		public System.Collections.Generic.List<nodes.common.End> findAllEnds(){
			System.Collections.Generic.List<nodes.common.End> ends = new System.Collections.Generic.List<nodes.common.End>();

			if (childGraph != null) {
				foreach (Node node in childGraph.nodes) {
					if (node is nodes.common.End) {
						End end = node as nodes.common.End;
						if (end.SyncNode == true && end.SyncName!=null && end.SyncName != string.Empty) {
							ends.Add (end);
						}
					}

				}
			}

			return ends;
		}

		public override void init ()
		{
			base.init ();

			if (childGraph != null) {
				childGraph.parentNode = this;
			}

			this.acceptsEvents = true;
		}

		/// <summary>
		/// The name of the input that fired is passed on unchanged to the child graph's startGraph.
		/// </summary>
		override public void SyncFrom(string func){
			start (func);
		}

		public void start(string inputName){
			this.start();

			if (childGraph != null) {
				childGraph.parentNode = this;
				GameConsole.Log ("Executing child graph " + childGraph.name + " parent = " + childGraph.parentNode.Title);
				childGraph.startGraph (inputName);
			} else {
                GameConsole.LogError("This graph node has no child graph!");
			}
		}

		/// <summary>
		/// Called by an End node in the child graph and fires the output named by via; for example,
		/// an End with SyncName "Done" makes this node fire "Done".
		/// </summary>
		public void end(string via){
			
			base.end();

			if (childGraph != null) {
				
				childGraph.Stop ();
				SyncVia(via);

			} else {
				GameConsole.LogError("This graph node has no child graph!");
			}
		}

		override public void end(){

			base.end();

			if (childGraph != null) {
				GameConsole.Log ("Finished executing child graph " + childGraph.name);
				childGraph.Stop ();
				SyncVia("Sync");
			} else {
				GameConsole.LogError("This graph node has no child graph!");
			}
		}

		/// <summary>
		/// Stops the child graph without calling base.end or firing any output.
		/// </summary>
		public override void forceEnd ()
		{
			if (childGraph != null) {
				childGraph.Stop ();
			}
		}

		override public void update(float dt){

			base.update (dt);

			if (childGraph != null) {
				childGraph.update (dt);
			}
				
		}
			
	}

}
