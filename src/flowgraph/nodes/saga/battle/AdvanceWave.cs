using Saga.Common;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", (AnchorType) 0)]
    [FlowgraphOutput(@"OnCompleted", (AnchorType) 0)]
    [FlowgraphOutput(@"Sync", (AnchorType) 0)]
    [FlowgraphOutput(@"waveIndex", (AnchorType) 4)]
    public class AdvanceWave : Node
    {
        public AdvanceWave()
        {

        }
        public void Sync()
        {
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
