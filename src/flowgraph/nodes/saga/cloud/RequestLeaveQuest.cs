/*
 * Flowgraph node that tells the server the player is leaving the current quest. It sends one
 * unified request holding a NotifyBattle report plus either BossKilled or LeaveQuest, along with
 * the player id, quest id and battle data. If the response arrives while the node is running, it
 * stores the server's NotifyBattle result on the battle and fires OnFinished. Unlike the
 * battle-won report, dead units receive zero experience, both DAMAGE and INFLICT skills are kept,
 * and the gem total includes bought gems.
 */
using UnityEngine;

namespace flowgraph.nodes.saga.cloud
{
	[System.Serializable, FlowgraphOutput("OnFinished", AnchorType.Event), FlowgraphInput("Sync", AnchorType.Default), FlowgraphOutput("OnFailed", AnchorType.Event)]
	public class RequestLeaveQuest : Node 
	{
		public RequestLeaveQuest () { }

		public void Sync() { start(); }

		public override void start() {
			base.start();

			// The player and quest ids sent as separate input fields come from the current battle.
			// The report's own player id comes from PlayerInfo.
			string playerId = BattleController.Instance.battle.PlayerId;
			string questId = BattleController.Instance.battle.MainQuestId;


			NotifyBattleData notifyData = createNotifyData();

			ALTEVEL.UnifiedRequest unifiedRequest = ALTEVEL.UnifiedRequest.Instance;
			unifiedRequest.AppendRequest(new ALTEVEL.RequestMode[] { ALTEVEL.RequestMode.NotifyBattle });

			// A killed boss sends BossKilled in place of LeaveQuest. In both cases the
			// NotifyBattle request is appended first.
			if(BattleController.Instance != null && BattleController.Instance.battle != null && BattleController.Instance.battle.bossKilled) {
				unifiedRequest.AppendRequest(new ALTEVEL.RequestMode[] { ALTEVEL.RequestMode.BossKilled });
			}
			else {
				unifiedRequest.AppendRequest(new ALTEVEL.RequestMode[] { ALTEVEL.RequestMode.LeaveQuest });
			}

			unifiedRequest.AppendInputField(ALTEVEL.InputParam.PlayerID, playerId);
			unifiedRequest.AppendInputField(ALTEVEL.InputParam.QuestID, questId);
			unifiedRequest.AppendInputField(ALTEVEL.InputParam.NotifyBattleData, notifyData);
			unifiedRequest.Send(outputData => { 
				// A response that arrives after the node has stopped running is dropped without
				// syncing.
				if(isRunning) {
					end();

					if(BattleController.Instance && BattleController.Instance.battle != null) {
						BattleController.Instance.battle.LastNotifyBattleResult = outputData.NotifyBattle;
					}

					SyncVia("OnFinished");
				}
			});
		}

		NotifyBattleData createNotifyData() {
			NotifyBattleUnitDataList units = new NotifyBattleUnitDataList();

			BattleSlots players = BattleController.Instance.AllSlots.WithRelation(Relation.FRIENDLY);
			foreach(var player in players) {
				Saga.Database.Entities.PersistentStatList statList = new Saga.Database.Entities.PersistentStatList();
				statList.setStatValue(Saga.Common.SkillStats.HP, player.statsRel.HP);


				Saga.Database.Entities.PersistentActionList actionList = new Saga.Database.Entities.PersistentActionList();
				foreach(var e in player.effects) {
					// Filters by the action's skill type first (DAMAGE or INFLICT), then keeps
					// only actions that are PersistentAction instances.
					if(e.action.Type == Saga.Common.SkillTypes.DAMAGE || e.action.Type == Saga.Common.SkillTypes.INFLICT) {
						Saga.Database.Entities.PersistentAction action = e.action as Saga.Database.Entities.PersistentAction;
						if(action != null) actionList.Add(action);
					}
				}

				// Experience goes only to units still alive. Dead units report 0.
				units.Add(new NotifyBattleUnitData(player.Entity.UnitID, player.Slot, statList, actionList, player.kills, 
					player.Alive ? BattleController.Instance.battle.Experience : 0f, player.Alive));
			}

			// The gem total sent is bought plus gained gems. For example, 5 bought and 12 gained
			// reports 17.
			return new NotifyBattleData(PlayerInfo.sharedInstance.playerId,
				BattleController.Instance.battle.MainQuestId,
				BattleController.Instance.battle.SubQuestId,
				BattleController.Instance.battle.Floor,
				0, // archived
				BattleController.Instance.battle.GemsBought + BattleController.Instance.battle.GemsGained,
				BattleController.Instance.battle.Experience,
				units)
			{ ItemsGained = BattleController.Instance.battle.ItemsGained.ToItemRefList(), ItemsUsed = BattleController.Instance.battle.ItemsUsed };
		}
	}// end of RequestLeaveQuest
}
