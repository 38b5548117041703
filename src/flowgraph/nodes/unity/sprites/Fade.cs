/*
 * Blends a sprite's color from startColor to endColor over Time seconds. Sync takes a GameObject
 * on the "SpriteRenderer" input, applies the start color and starts the node. update then
 * interpolates the color each frame and finishes by firing OnFinished. Without an object or a
 * renderer, OnFinished fires at once.
 */
using UnityEngine;

namespace flowgraph.nodes.unity.sprites
{

	[System.Serializable]
	[FlowgraphNode("Fade")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphInput("SpriteRenderer", AnchorType.Other)]
	[FlowgraphOutput("OnFinished", AnchorType.Event)]
	public class Fade : Node {

		public Color startColor;
		public Color endColor;
		public float Time;

		[System.NonSerialized][HideInInspector]
		public float timeElapsed;

		[System.NonSerialized][HideInInspector]
		public SpriteRenderer spriteRenderer;

		public void Sync(){

			GameObject o = getInputValue ("SpriteRenderer",null) as GameObject;

			if (o != null) {
				spriteRenderer = o.GetComponent<SpriteRenderer> ();

				if (spriteRenderer != null) {
					spriteRenderer.color = startColor;
					this.start();
					return;
				} 
			}

			SyncVia ("OnFinished");

		}

		override public void start(){
			base.start ();
			timeElapsed = 0;
		}

		override public void end(){
			base.end ();
		}

		override public void update(float dt){

			base.update (dt);

			if (isRunning) {
				timeElapsed = timeElapsed + dt;
				// Example: with Time 2 and 0.5 seconds elapsed, this gives 0.25, a quarter of the
				// way to endColor.
				float time = Mathf.Clamp01 (timeElapsed / Time);
				spriteRenderer.color = Color.Lerp (startColor, endColor, time);

				if (timeElapsed >= Time) {
					spriteRenderer.color = endColor;
					end ();
					SyncVia ("OnFinished");
				}
			}


		}

		public override float GetProgress ()
		{
			if (isRunning)
				return Mathf.Clamp01(timeElapsed/Time);

			// Outside a run, progress reports PositiveInfinity.
			return float.PositiveInfinity;
		}
	}
}
