/*
 * Works out the state of the current wave from the living occupants of all slots. No living
 * friendly units fires OnWaveLost. Otherwise, no living enemies fires OnWaveWon, and anything else
 * fires OnWaveRunning. Exactly one event fires per call.
 */
using Saga.Common;
using UnityEngine;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"OnWaveRunning", AnchorType.Event)]
    [FlowgraphOutput(@"OnWaveWon", AnchorType.Event)]
    [FlowgraphOutput(@"OnWaveLost", AnchorType.Event)]
    public class CheckWaveState : Node
    {
        public CheckWaveState()
        {

        }

        public void Sync()
        {
            BattleSlots heroesToCheck = BattleController.Instance.AllSlots.AllNotEmpty().WithRelation(Relation.FRIENDLY).Alive();

            // Friendlies are checked first, so if both sides are wiped out at once the wave counts
            // as lost.
            if (heroesToCheck.Count == 0)
            {
                SyncVia(@"OnWaveLost");
                return;
            }

            BattleSlots enemyToCheck = BattleController.Instance.AllSlots.AllNotEmpty().WithRelation(Relation.ENEMY).Alive();

            if (enemyToCheck.Count == 0)
            {
                SyncVia(@"OnWaveWon");
                return;
            }

            SyncVia(@"OnWaveRunning");
        }
	}
}
