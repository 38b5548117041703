using Saga.Common;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", (AnchorType) 0)]
    [FlowgraphOutput(@"OnHostile", (AnchorType) 2)]
    [FlowgraphOutput(@"Sync", (AnchorType) 0)]
    [FlowgraphOutput(@"OnFriendly", (AnchorType) 2)]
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
