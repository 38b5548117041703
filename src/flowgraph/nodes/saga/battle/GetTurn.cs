/*
 * Reads the battle controller's current turn and fires OnFriendly if it is FRIENDLY, or OnHostile
 * for any other value, without changing the turn.
 */
using Saga.Common;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"OnHostile", AnchorType.Event)]
    [FlowgraphOutput(@"OnFriendly", AnchorType.Event)]
    public class GetTurn : Node
    {
        public GetTurn()
        {

        }
        public void Sync()
        {
            if (BattleController.Instance.Turn == Relation.FRIENDLY)
                SyncVia(@"OnFriendly");
            else
                SyncVia(@"OnHostile");
        }
    }
}
