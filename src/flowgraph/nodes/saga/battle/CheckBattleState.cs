/*
 * Works out the battle outcome from the living occupants of all slots. No living friendly units
 * means OnBattleLost. Otherwise, no living enemies means OnBattleWon, and anything else means
 * OnBattleRunning. Exactly one event fires per call.
 */
using Saga.Common;
using UnityEngine;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"OnBattleWon", AnchorType.Event)]
    [FlowgraphOutput(@"OnBattleRunning", AnchorType.Event)]
    [FlowgraphOutput(@"OnBattleLost", AnchorType.Event)]
    public class CheckBattleState : Node
    {
        public CheckBattleState()
        {

        }
        public void Sync()
        {
            BattleSlots heroesToCheck = BattleController.Instance.AllSlots.AllNotEmpty().WithRelation(Relation.FRIENDLY).Alive();

            // Friendlies are checked first, so if both sides are wiped out the result is a loss,
            // not a win.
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
