/*
 * Splits a BattleInfo from the battleInfo input into name, id and level outputs for both the
 * player and the enemy, then fires OnValid. If the input is missing, is of another type, or lacks
 * either id, it fires OnInvalid and writes no outputs.
 */
using Saga.Common;
using UnityEngine;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphInput(@"battleInfo", AnchorType.Other)]
    [FlowgraphOutput(@"playerName", AnchorType.String)]
    [FlowgraphOutput(@"playerId", AnchorType.String)]
    [FlowgraphOutput(@"playerLevel", AnchorType.Integer)]
    [FlowgraphOutput(@"enemyName", AnchorType.String)]
    [FlowgraphOutput(@"enemyId", AnchorType.String)]
    [FlowgraphOutput(@"enemyLevel", AnchorType.Integer)]
    [FlowgraphOutput(@"OnValid", AnchorType.Event)]
    [FlowgraphOutput(@"OnInvalid", AnchorType.Event)]
    [FlowgraphNode("GetBattleInfo")]
    public class GetBattleInfo : Node
    {
        public GetBattleInfo()
        {

        }
        public void Sync()
        {
            BattleInfo battleInfo = getInputValue("battleInfo", null) as BattleInfo;

            // Only the two ids must be non-empty. Names and levels are not checked, so info with
            // both ids but empty names still counts as valid.
            if (battleInfo != null && !string.IsNullOrEmpty(battleInfo.PlayerId) && !string.IsNullOrEmpty(battleInfo.EnemyId))
            {
                // All six outputs are written before OnValid fires, so nodes on that branch can
                // read them.
                setValue("playerName", battleInfo.PlayerName);
                setValue("playerId", battleInfo.PlayerId);
                setValue("playerLevel", battleInfo.PlayerLevel);

                setValue("enemyName", battleInfo.EnemyName);
                setValue("enemyId", battleInfo.EnemyId);
                setValue("enemyLevel", battleInfo.EnemyLevel);

                SyncVia(@"OnValid");
            }
            else
            {
                SyncVia(@"OnInvalid");
            }
        }
	}
}
