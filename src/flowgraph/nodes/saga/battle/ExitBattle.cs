/*
 * Records the current battle info and the configured completion state as the last battle result.
 * If removeKey is set, it clears the saved current quest. It then hard-exits the battle scene.
 * There is no output anchor, so the graph path ends here.
 */
using Saga.Common;
using System;
using Object = UnityEngine.Object;

namespace flowgraph.nodes.saga.battle
{
    [System.Serializable]
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    public class ExitBattle : Node
    {
        public BattleCompletionState state;
        public bool removeKey = true;

        public ExitBattle()
        {

        }

        public void Sync()
        {
            R.lastBattleResult = new BattleResult();
            R.lastBattleResult.battleInfo = BattleController.Instance.battle;
            R.lastBattleResult.battleCompletionState = state;
            if (removeKey)
                UserPrefs.RemoveKey(UserPrefsKey.CURRENT_QUEST);

            SceneBattle.self.Exit(SceneBattle.ExitMode.HARD);
        }
	}
}
