/*
 * Flowgraph node that updates the current loading bar, if one exists. hide takes priority over
 * show, and every case sets newRatio, passing true only when hiding. With no current bar, the node
 * does nothing.
 */
using UnityEngine;

namespace flowgraph.nodes.saga.ui {
	[System.Serializable, FlowgraphInput("Sync", AnchorType.Default)]
	public class SetLoadingProgress : Node {	
		public float newRatio;
		public bool hide;
		public bool show;

		public SetLoadingProgress() { }
		
		public void Sync() { 
			UILoadingBar current = UILoadingBar.current;
			
			if(current) {
				if(hide) {
					current.hide();
					current.setValue(newRatio, true);
				} else if(show) {
					current.show();
					current.setValue(newRatio, false);
				} else {
					current.setValue(newRatio, false);
				}
			}
		}
	}// end of SetLoadingProgress
}
