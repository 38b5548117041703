using Saga.Common;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", (AnchorType) 0)]
    [FlowgraphOutput(@"OnHostile", (AnchorType) 2)]
    [FlowgraphOutput(@"OnFriendly", (AnchorType) 2)]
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
