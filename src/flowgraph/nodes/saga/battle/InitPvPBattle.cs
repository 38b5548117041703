/*
 * Writes both sides' units and items from the battleInfo input to the outputs, hands the info to
 * the battle controller, and on callback sets up player units and then enemy units. If both
 * succeed, it sets the opening turn and fires Sync. A failed setup logs an error and stops without
 * Sync.
 */
using Saga.Common;
using UnityEngine;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"playerUnits", AnchorType.Array)]
    [FlowgraphOutput(@"enemyUnits", AnchorType.Array)]
    [FlowgraphOutput(@"playerItems", AnchorType.Array)]
    [FlowgraphOutput(@"enemyItems", AnchorType.Array)]
    [FlowgraphInput(@"battleInfo", AnchorType.Other)]
    [FlowgraphNode("Init PvP battle")]
    public class InitPvPBattle : Node
    {
        public InitPvPBattle()
        {

        }

        public void Sync()
        {
            BattleInfo battleInfo = getInputValue("battleInfo", null) as BattleInfo;

            setValue("playerUnits", battleInfo.PlayerUnits);
            setValue("playerItems", battleInfo.PlayerItems);

            setValue("enemyUnits", battleInfo.EnemyUnits);
            setValue("enemyItems", battleInfo.EnemyItems);

            BattleController.Instance.setBattleInfo(battleInfo, OnFinished);
        }

        private void OnFinished()
        {
            if (!BattleController.Instance.InitializePlayerUnits())
            {
                Debug.LogError("Error initializing player units!");
                return;
            }
            if (!BattleController.Instance.InitializeEnemyUnits())
            {
                Debug.LogError("Error initializing enemy units!");
                return;
            }

            bool isHost = false;

            Debug.Log("IS HOST = " + isHost.ToString());

            // With isHost set to false just above, the enemy side takes the first turn.
            BattleController.Instance.Turn = isHost ? Relation.FRIENDLY : Relation.ENEMY;

            SyncVia("Sync");
        }
    }
}
