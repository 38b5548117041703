/*
 * Sets the sprite color of the GameObject on the "SpriteRenderer" input, logging a warning when
 * the object or its renderer is missing. Flow continues through Sync in every case.
 */
using UnityEngine;

namespace flowgraph.nodes.unity.sprites
{
	[FlowgraphNode("SetColor")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphInput("SpriteRenderer", AnchorType.Other)]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	public class SetColor : Node {

		public Color color;

		public void Sync(){
			GameObject o = getInputValue ("SpriteRenderer",null) as GameObject;
			if (o != null) {
				SpriteRenderer ren = o.GetComponent<SpriteRenderer> ();

				if (ren != null) {
					ren.color = color;
				} else {
					Debug.LogWarning ("Node SetColor didn't find your renderer!");
				}

			} else {
				Debug.LogWarning ("Node SetColor didn't find your gameObject!");
			}

			SyncVia ("Sync");
		}
	}
}
