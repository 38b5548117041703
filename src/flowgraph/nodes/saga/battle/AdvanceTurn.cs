using Saga.Common;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", (AnchorType) 0)]
    [FlowgraphOutput(@"OnHostile", (AnchorType) 2)]
    [FlowgraphOutput(@"Sync", (AnchorType) 0)]
    [FlowgraphOutput(@"OnFriendly", (AnchorType) 2)]
    [FlowgraphNode("Advance turn")]
    public class AdvanceTurn : Node
    {
        public AdvanceTurn()
        {

        }
        public void Sync()
        {
            BattleController.Instance.Turn = BattleController.Instance.Turn == Relation.FRIENDLY ? Relation.ENEMY : Relation.FRIENDLY;

            SyncVia(@"Sync");

            if (BattleController.Instance.Turn == Relation.FRIENDLY)
               SyncVia(@"OnFriendly");
            else
               SyncVia(@"OnHostile");
        }
    }
}
