/*
 * Sets the battle turn to the configured relation, fires Sync, then fires OnFriendly or OnHostile.
 * Any relation other than FRIENDLY takes the hostile branch.
 */
using Saga.Common;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"OnHostile", AnchorType.Event)]
    [FlowgraphOutput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"OnFriendly", AnchorType.Event)]
    public class ChangeTurn : Node
    {
        public Relation relation;

        public ChangeTurn()
        {

        }

        public void Sync()
        {
            BattleController.Instance.Turn = relation;

            SyncVia(@"Sync");

            if (BattleController.Instance.Turn == Relation.FRIENDLY)
                SyncVia(@"OnFriendly");
            else
                SyncVia(@"OnHostile");
        }
    }
}
