/*
 * Flowgraph node that reports a finished battle to the server. start pauses the music, builds a
 * NotifyBattleData from the friendly slots and battle totals, and sends it as a single
 * NotifyBattle request. If the response arrives while the node is still running, the node stores
 * the server's result on the current battle, sets the Result output and fires OnFinished.
 */
using UnityEngine;

namespace flowgraph.nodes.saga.cloud
{
	[System.Serializable, FlowgraphInput("Sync", AnchorType.Default), FlowgraphOutput("OnFinished", AnchorType.Event), FlowgraphOutput("OnFailed", AnchorType.Event),
		FlowgraphOutput("Result", AnchorType.Other)]
	public class RequestBattleWonWithData : Node 
	{
		public RequestBattleWonWithData () { }

		public void Sync() { start(); }

		public override void start() {
			base.start();

			SoundManager.sharedManager.music.pause();


			NotifyBattleData notifyData = createNotifyData();

			ALTEVEL.UnifiedRequest unifiedRequest = ALTEVEL.UnifiedRequest.Instance;
			unifiedRequest.AppendRequest(new ALTEVEL.RequestMode[] { ALTEVEL.RequestMode.NotifyBattle });
			unifiedRequest.AppendInputField(ALTEVEL.InputParam.NotifyBattleData, notifyData);
			unifiedRequest.Send(outputData => {
				// A response that arrives after the node has stopped running is ignored. end()
				// runs before the outputs are set and the flow continues.
				if(isRunning) {
					end();

					// The controller and battle are checked again because the callback runs later,
					// and either may no longer exist by then.
					if(BattleController.Instance && BattleController.Instance.battle != null) {
						BattleController.Instance.battle.LastNotifyBattleResult = outputData.NotifyBattle;
					}

					setValue("Result", outputData.NotifyBattle);
					SyncVia("OnFinished");
				}
			});
		}

		/// <summary>
		/// Builds one unit entry per friendly slot, holding its relative HP, its persistent
		/// DAMAGE-type effects, kill count, alive flag and the battle's experience. It then wraps
		/// the entries with the quest, floor, gem, experience and item totals.
		/// </summary>
		NotifyBattleData createNotifyData() {
			NotifyBattleUnitDataList units = new NotifyBattleUnitDataList();

			BattleSlots players = BattleController.Instance.AllSlots.WithRelation(Relation.FRIENDLY);
			foreach(var player in players) {
				Saga.Database.Entities.PersistentStatList statList = new Saga.Database.Entities.PersistentStatList();
				statList.setStatValue(Saga.Common.SkillStats.HP, player.statsRel.HP);


				Saga.Database.Entities.PersistentActionList actionList = new Saga.Database.Entities.PersistentActionList();
				foreach(var e in player.effects) {
					// Actions that are not PersistentAction fail the `as` cast and are left out of
					// the list.
					if(e.effectType == ActionType.DAMAGE) {
						Saga.Database.Entities.PersistentAction action = e.action as Saga.Database.Entities.PersistentAction;
						if(action != null) actionList.Add(action);
					}
				}

				// Every friendly unit is credited with the full battle experience, whether it is
				// alive or not.
				units.Add(new NotifyBattleUnitData(player.Entity.UnitID, player.Slot, statList, actionList, player.kills, BattleController.Instance.battle.Experience, player.Alive));
			}

			return new NotifyBattleData(PlayerInfo.sharedInstance.playerId,
				BattleController.Instance.battle.MainQuestId,
				BattleController.Instance.battle.SubQuestId,
				BattleController.Instance.battle.Floor,
				0, // archived
				BattleController.Instance.battle.GemsGained,
				BattleController.Instance.battle.Experience,
				units)
			{ ItemsGained = BattleController.Instance.battle.ItemsGained.ToItemRefList(), ItemsUsed = BattleController.Instance.battle.ItemsUsed };
		}
	}
}
