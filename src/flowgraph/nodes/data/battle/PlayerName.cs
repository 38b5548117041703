/*
 * Reads the player name from the current battle on BattleController.Instance, or returns an empty
 * string when no controller exists. Writes through setValue are ignored.
 */
using UnityEngine;

namespace flowgraph.nodes.data.battle
{
	[FlowgraphOutput("Value", AnchorType.String)]
	[FlowgraphNode("PlayerName")]
	public class PlayerName : Node {

		public override object getValue (string name)
		{
			if (BattleController.Instance != null) {
				return BattleController.Instance.battle.PlayerName;
			}

			return string.Empty;
		}

		public override void setValue (string outputTitle, object value)
		{
			//you can't do this
		}

	}
}
