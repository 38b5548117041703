/*
 * Sets up a player-versus-environment battle from the battleInfo input. The info is validated
 * first. If it passes, the player id, quest ids, floor, units and items are written to the
 * outputs, and the info goes to the battle controller. The controller's callback sets up player
 * units before Sync fires. At either failure point, any BattleScene on the controller is marked
 * ready and OnError fires.
 */
using Saga.Common;
using System;

using Object = UnityEngine.Object;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"OnError", AnchorType.Event)]
    [FlowgraphOutput(@"playerId", AnchorType.String)]
    [FlowgraphOutput(@"questId", AnchorType.String)]
    [FlowgraphOutput(@"encounterId", AnchorType.String)]
    [FlowgraphOutput(@"currentFloor", AnchorType.Integer)]
    [FlowgraphOutput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"units", AnchorType.Array)]
    [FlowgraphOutput(@"items", AnchorType.Array)]
    [FlowgraphInput(@"battleInfo", AnchorType.Other)]
    [FlowgraphNode("Init PvE battle")]
    public class InitPvEBattle : Node
    {
        public InitPvEBattle()
        {

        }

        public void Sync()
        {
            BattleInfo battleInfo = getInputValue("battleInfo", null) as BattleInfo;

            if(!isBattleValid(battleInfo))
            {
                // Both conditions must hold before setReady is called: the controller must exist
                // and a BattleScene must be attached to it.
                if (BattleController.Instance != null && BattleController.Instance.GetComponent<BattleScene>() != null)
                {
                    BattleController.Instance.GetComponent<BattleScene>().setReady();
                }
                SyncVia(@"OnError");
                return;
            }
          
            // Ids are turned into strings for the String anchors. MainQuestId goes out as questId
            // and SubQuestId as encounterId.
            setValue("playerId", battleInfo.PlayerId.ToString());
            setValue("questId", battleInfo.MainQuestId.ToString());
            setValue("encounterId", battleInfo.SubQuestId.ToString());
            setValue("currentFloor", battleInfo.Floor);
            
            setValue("units", battleInfo.PlayerUnits);
            setValue("items", battleInfo.PlayerItems);

            // Sync does not fire here; it comes later from OnFinished, once the controller has
            // called back.
            BattleController.Instance.setBattleInfo(battleInfo, OnFinished);

        }

        private void OnFinished()
        {
            // Only player units are set up in this mode. A failure takes the same
            // ready-then-OnError path used for invalid input.
            if (!BattleController.Instance.InitializePlayerUnits())
            {
                if (BattleController.Instance != null && BattleController.Instance.GetComponent<BattleScene>() != null)
                {
                    BattleController.Instance.GetComponent<BattleScene>().setReady();
                }
                SyncVia(@"OnError");
                return;
            }

            SyncVia(@"Sync");
        }

        /// <summary>
        /// Valid info must be present, have a non-empty player id, have a unit list that is neither
        /// null nor empty, and have an item list that is not null. An empty item list is accepted,
        /// and enemy data is not checked.
        /// </summary>
        private bool isBattleValid(BattleInfo battleInfo)
        {
            if(battleInfo == null)
            {
                return false;
            }
            if(string.IsNullOrEmpty(battleInfo.PlayerId))
            {
                return false;
            }
            if (battleInfo.PlayerUnits == null)
            {
                return false;
            }
            if (battleInfo.PlayerUnits.Count == 0)
            {
                return false;
            }
            if (battleInfo.PlayerItems == null)
            {
                return false;
            }


            return true;
        }
	}
}
