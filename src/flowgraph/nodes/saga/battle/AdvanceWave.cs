/*
 * Moves the battle to its next wave, writes the new index to waveIndex, and fires Sync. If the
 * current wave is already the last, it fires OnCompleted and changes nothing.
 */
using Saga.Common;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"OnCompleted", AnchorType.Default)]
    [FlowgraphOutput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"waveIndex", AnchorType.Integer)]
    public class AdvanceWave : Node
    {
        public AdvanceWave()
        {

        }
        public void Sync()
        {
            // With weavesCount 3, waves 0 and 1 advance to 1 and 2. At index 2 the condition holds
            // and OnCompleted fires.
            if (BattleController.Instance.currentWave >= BattleController.Instance.battle.weavesCount - 1)
            {
                SyncVia(@"OnCompleted");
                return;
            }

            BattleController.Instance.currentWave++;

            setValue("waveIndex", BattleController.Instance.currentWave);

            SyncVia(@"Sync");
        }
    }
}
