/*
 * Checks the battle's server requests from start to finish. Each test builds a battle through
 * BattleSetup and writes the answer for a named server function as a JSON file in a fresh
 * temporary folder. It then runs the request node in the graph and ticks the engine so the answer
 * arrives. Last, it checks which outputs fired, the values the node exposes, and the request body
 * returned by CustomCodeService.LastRequest. A function with no answer file makes its node fire
 * OnFailed.
 */
using System;
using System.IO;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using flowgraph;
using flowgraph.nodes.saga.battle;
using flowgraph.nodes.saga.cloud;
using Saga.Common;
using Saga.Database.Entities;
using SimpleJSON;
using UnityEngine;
using Xunit;

namespace Saga.Tests
{
	// The battle's requests, answered by the server stand-in from files written here.
	public class BattleCloudTests : BattleSetup, IDisposable
	{
		/// <summary>
		/// xUnit builds a new class instance for each test, so each test gets its own uniquely
		/// named folder and never sees another test's answer files.
		/// </summary>
		readonly string dir = Directory.CreateTempSubdirectory().FullName;

		public BattleCloudTests()
		{
			// Set before any request node runs, so the nodes' answers come from this folder;
			// Dispose clears it again.
			CustomCodeService.StandInFolder = dir;
			// The battle-won request pauses the music through SoundManager.sharedManager, as
			// asserted below, so a SoundManager must exist first.
			new GameObject("Sounds").AddComponent<SoundManager>();
		}

		public void Dispose()
		{
			// Cleared before the folder is deleted, so the setting never points at a folder that
			// is gone.
			CustomCodeService.StandInFolder = null;
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// The file is named after the function plus .json. For example, Answer("requestUser", ...)
		/// writes requestUser.json. Calling it again for the same function replaces the earlier
		/// answer.
		/// </summary>
		void Answer(string function, string json)
		{
			File.WriteAllText(Path.Combine(dir, function + ".json"), json);
		}

		// Answers reach the game on the main thread, in a later frame.
		void Frames()
		{
			// Three ticks of 0.1 seconds are assumed to be enough for every queued answer to be
			// delivered.
			for (int i = 0; i < 3; i++)
				Engine.Tick(0.1f);
		}

		[Fact]
		public void BattleWonNotifiesTheServerOfThePlayersUnits()
		{
			// The default battle has the knight and the mage against a shaman and an orc, with 50
			// experience and the quest ids q1 and dq1.
			BattleInfo info = Battle();
			// The knight gets two effects, but the pacts assertion below expects only one entry to
			// be sent.
			Slot("knight").effects.Add(new BattleEffect { action = new PersistentAction { Type = SkillTypes.INFLICT }, effectType = ActionType.DAMAGE });
			Slot("knight").effects.Add(new BattleEffect { action = new PersistentAction(), effectType = ActionType.HEAL });
			// Half health and two kills, read back below as the first stat value 0.5 and kills 2.
			Slot("knight").statsRel.HP = 0.5f;
			Slot("knight").kills = 2;
			Answer("UnifiedRequest", "{\"10\":{}}");
			RequestBattleWonWithData won = Run(new RequestBattleWonWithData(), "OnFinished", "OnFailed");
			// The music is paused as soon as the node runs, before any answer arrives.
			Assert.True(SoundManager.sharedManager.music.paused);
			Frames();

			Assert.Equal(new[] { "OnFinished" }, fired);
			Assert.NotNull(info.LastNotifyBattleResult);
			// The node's Result output is the same object that was stored in
			// info.LastNotifyBattleResult.
			Assert.Same(info.LastNotifyBattleResult, won.getValue("Result"));
			JSONNode sent = CustomCodeService.LastRequest("UnifiedRequest")["input"]["notifyBattle"];
			// Quest id, then sub-quest id, then the player's units in PlayerUnits order.
			Assert.Equal(new[] { "q1", "dq1", "knight", "mage" }, new string[] { sent["qid"], sent["dqid"], sent["units"][0]["uid"], sent["units"][1]["uid"] });
			JSONNode knight = sent["units"][0];
			// The living knight receives the battle's full Experience of 50.
			Assert.Equal(new[] { 0.5f, 2f, 50f }, new[] { knight["stats"][0]["val"].AsFloat, knight["kills"].AsFloat, knight["exp"].AsFloat });
			Assert.Equal(1, knight["pacts"].Count);
		}

		[Fact]
		public void LeaveQuestTellsTheServerOfAKilledBossAndTheFallen()
		{
			BattleInfo info = Battle();
			info.bossKilled = true;
			// A fallen unit is expected to get 0 experience, as checked below.
			Slot("mage").Alive = false;
			Answer("UnifiedRequest", "{\"10\":{}}");
			Run(new RequestLeaveQuest(), "OnFinished", "OnFailed");
			Frames();

			Assert.Equal(new[] { "OnFinished" }, fired);
			Assert.NotNull(info.LastNotifyBattleResult);
			JSONNode input = CustomCodeService.LastRequest("UnifiedRequest")["input"];
			// The mode is compared as the text of its JSON node using Contains, so it matches
			// whether the value is written as a number or a quoted string.
			Assert.Contains(((int)ALTEVEL.RequestMode.BossKilled).ToString(), input["mode"].ToString());
			Assert.Equal(new[] { "p1", "q1" }, new string[] { input["pid"], input["qid"] });
			Assert.Equal(new[] { 50f, 0f }, new[] { input["notifyBattle"]["units"][0]["exp"].AsFloat, input["notifyBattle"]["units"][1]["exp"].AsFloat });
		}

		[Fact]
		public void RequestNodesSendTheirInputsAndGiveTheAnswer()
		{
			Battle();
			Answer("requestPvABattle", "{\"mode\":1,\"pid\":\"p1\",\"eid\":\"ai7\",\"punits\":[{\"uid\":\"knight\"}]}");
			Answer("requestPvPBattle", "{\"mode\":2,\"pid\":\"p1\",\"eid\":\"p2\"}");
			Answer("requestWave", "{\"boss\":true,\"last\":true,\"monsters\":[{\"uid\":\"dragon\",\"skill\":{\"cd\":2}}]}");
			Answer("requestPlayerInfoByUserId", "{\"pid\":\"p9\",\"lvl\":7}");
			Answer("requestUser", "{\"uid\":\"u1\",\"uname\":\"bob\"}");
			// Feed calls nest: questId gets q1 and waveIndex gets 1, each through its own Data
			// node.
			RequestWave wave = Feed(Feed(new RequestWave(), "questId", "q1"), "waveIndex", 1);
			InitMonsters monsters = graph.addNode(new InitMonsters());
			// The wave's success triggers InitMonsters, which places the monsters from the wave's
			// monsters output.
			graph.connect(wave, "OnFinished", monsters, "Sync");
			graph.connect(wave, "monsters", monsters, "Monsters");
			On(monsters, "Sync");
			// Only OnFailed is recorded on the wave itself, so its success appears in fired as the
			// monsters' Sync.
			Run(wave, "OnFailed");
			RequestPvABattle pva = Run(Feed(new RequestPvABattle(), "playerId", "p1"), "OnFinished", "OnFailed");
			RequestPvPBattle pvp = Run(Feed(Feed(new RequestPvPBattle(), "invaderPlayerId", "p1"), "targetPlayerId", "p2"), "OnFinished", "OnFailed");
			RequestPlayerInfoByUserId player = Run(Feed(new RequestPlayerInfoByUserId(), "userId", "u1"), "OnFinished", "OnFailed");
			RequestUser user = Run(Feed(new RequestUser(), "userName", "bob"), "OnFinished", "OnFailed");
			Frames();

			// Success order: the monsters' Sync, then OnFinished for PvA, PvP, player info and
			// user.
			Assert.Equal(new[] { "Sync", "OnFinished", "OnFinished", "OnFinished", "OnFinished" }, fired);
			// waveIndex 1 is sent as the text "1". The PvP request carries the target player under
			// tpid.
			Assert.Equal(new[] { "1", "p2", "p1", "u1", "bob" }, new string[] { CustomCodeService.LastRequest("requestWave")["wave"], CustomCodeService.LastRequest("requestPvPBattle")["tpid"],
				CustomCodeService.LastRequest("requestPvABattle")["pid"], CustomCodeService.LastRequest("requestPlayerInfoByUserId")["uid"], CustomCodeService.LastRequest("requestUser")["uname"] });
			Assert.Equal(new object[] { true, true }, new[] { wave.getValue("isBoss"), wave.getValue("isLast") });
			Assert.Equal(new[] { "dragon" }, Ids(controller.AllSlots.WithRelation(Relation.ENEMY)));
			// The answer's skill with cd 2 becomes the dragon's active skill cooldown.
			Assert.Equal(2, Slot("dragon").ActiveSkill.Cooldown);
			BattleInfo pvaInfo = (BattleInfo)pva.getValue("battleInfo");
			Assert.Equal(new object[] { BattleMode.PVA, "knight" }, new object[] { pvaInfo.mode, pvaInfo.PlayerUnits[0].UnitID });
			Assert.Equal("p2", ((BattleInfo)pvp.getValue("battleInfo")).EnemyId);
			Assert.Equal(new object[] { "p9", 7, "u1" }, new[] { player.getValue("playerId"), player.getValue("playerLevel"), user.getValue("userId") });
		}

		[Fact]
		public void RequestNodesFailWithoutAnAnswer()
		{
			// No battle is set up and no answers are written, so every request node fails.
			foreach (Node node in new Node[] { new RequestPvABattle(), new RequestPvPBattle(), new RequestWave(), new RequestPlayerInfoByUserId(), new RequestUser() })
				Run(node, "OnFinished", "OnFailed");
			Frames();

			Assert.Equal(new[] { "OnFailed", "OnFailed", "OnFailed", "OnFailed", "OnFailed" }, fired);
		}
	}
}
