/*
 * Switches the battle turn between FRIENDLY and ENEMY, fires Sync, then fires OnFriendly or
 * OnHostile for the new turn. Any turn other than FRIENDLY becomes FRIENDLY.
 */
using Saga.Common;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"OnHostile", AnchorType.Event)]
    [FlowgraphOutput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"OnFriendly", AnchorType.Event)]
    [FlowgraphNode("Advance turn")]
    public class AdvanceTurn : Node
    {
        public AdvanceTurn()
        {

        }
        public void Sync()
        {
            BattleController.Instance.Turn = BattleController.Instance.Turn == Relation.FRIENDLY ? Relation.ENEMY : Relation.FRIENDLY;

            // Sync is signalled before the side-specific event for the new turn.
            SyncVia(@"Sync");

            if (BattleController.Instance.Turn == Relation.FRIENDLY)
               SyncVia(@"OnFriendly");
            else
               SyncVia(@"OnHostile");
        }
    }
}
