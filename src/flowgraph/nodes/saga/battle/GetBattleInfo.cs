using Saga.Common;
using UnityEngine;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", (AnchorType) 0)]
    [FlowgraphInput(@"battleInfo", (AnchorType) 7)]
    [FlowgraphOutput(@"playerName", (AnchorType) 5)]
    [FlowgraphOutput(@"playerId", (AnchorType) 5)]
    [FlowgraphOutput(@"playerLevel", (AnchorType) 4)]
    [FlowgraphOutput(@"enemyName", (AnchorType) 5)]
    [FlowgraphOutput(@"enemyId", (AnchorType) 5)]
    [FlowgraphOutput(@"enemyLevel", (AnchorType) 4)]
    [FlowgraphOutput(@"OnValid", (AnchorType) 2)]
    [FlowgraphOutput(@"OnInvalid", (AnchorType) 2)]
    [FlowgraphNode("GetBattleInfo")]
    public class GetBattleInfo : Node
    {
        public GetBattleInfo()
        {

        }
        public void Sync()
        {
            BattleInfo battleInfo = getInputValue("battleInfo", null) as BattleInfo;

            if (battleInfo != null && !string.IsNullOrEmpty(battleInfo.PlayerId) && !string.IsNullOrEmpty(battleInfo.EnemyId))
            {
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
