using Saga.Common;
using UnityEngine;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", (AnchorType) 0)]
    [FlowgraphOutput(@"OnBattleWon", (AnchorType) 2)]
    [FlowgraphOutput(@"OnBattleRunning", (AnchorType) 2)]
    [FlowgraphOutput(@"OnBattleLost", (AnchorType) 2)]
    public class CheckBattleState : Node
    {
        public CheckBattleState()
        {

        }
        public void Sync()
        {
            BattleSlots heroesToCheck = BattleController.Instance.AllSlots.AllNotEmpty().WithRelation(Relation.FRIENDLY).Alive();

            if (heroesToCheck.Count == 0)
            {
                SyncVia(@"OnBattleLost");
                return;
            }

            BattleSlots enemyToCheck = BattleController.Instance.AllSlots.AllNotEmpty().WithRelation(Relation.ENEMY).Alive();
            if (enemyToCheck.Count == 0)
            {
                SyncVia(@"OnBattleWon");
                return;
            }

            SyncVia(@"OnBattleRunning");
        }
    }
}
