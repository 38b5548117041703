/*
 * Provides the shared battle fixture and tests the battle's flowgraph nodes. BattleSetup resets
 * the engine and builds a BattleController whose BattlePanel uses plain objects for its screens
 * and buttons. Info and Battle build and place a default PvE battle, and Feed wires a constant
 * into a node input through a Data node. On hangs a Fired node on each named output, so firing
 * appends that output's name to fired. Run and Again signal a node's Sync and update the graph for
 * three frames. Tests then compare fired, in order, with the expected outputs and read results
 * with getValue.
 */
using System.Collections.Generic;
using flowgraph;
using flowgraph.nodes.data;
using flowgraph.nodes.data.battle;
using flowgraph.nodes.saga.ai;
using flowgraph.nodes.saga.battle;
using flowgraph.nodes.saga.battle.ui;
using Saga.Common;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using SkillAction = Saga.Database.Entities.Action;

namespace Saga.Tests
{
	// Writes its label into the log when signalled.
	[FlowgraphInput("Sync", AnchorType.Default)]
	public class Fired : Node
	{
		/// <summary>
		/// The list shared with the fixture; every Fired node appends to the same one, so the order
		/// of firing is kept.
		/// </summary>
		public List<string> log;
		public string label;

		/// <summary>
		/// Named after the Sync input declared in the attribute above; the graph calls it when that
		/// input is signalled.
		/// </summary>
		public void Sync()
		{
			log.Add(label);
		}
	}

	// A battle scene's object with its controller and panel, and a graph to run battle nodes in.
	public abstract class BattleSetup
	{
		protected Graph graph = new Graph { isRunning = true };
		/// <summary>
		/// Output names in the order they fired, across all nodes of the test.
		/// </summary>
		protected List<string> fired = new List<string>();
		protected BattleController controller;
		protected BattlePanel panel;

		protected BattleSetup()
		{
			// Called before any object is made, so this test's objects are created on a freshly
			// reset engine.
			Engine.Reset();
			GameObject go = new GameObject("Battle");
			controller = go.AddComponent<BattleController>();
			// Set on the controller so that nodes reaching the panel through the controller find
			// this one.
			panel = controller.battlePanel = go.AddComponent<BattlePanel>();
			panel.victoryScreen = new GameObject("victory");
			panel.wonScreen = new GameObject("won");
			panel.lostScreen = new GameObject("lost");
			panel.pauseScreen = new GameObject("pause");
			// The buttons are tk2dUIItems so that tests can click them with SimulateClick.
			panel.bt_close = new GameObject("close").AddComponent<tk2dUIItem>();
			panel.bt_restart = new GameObject("restart").AddComponent<tk2dUIItem>();
		}

		/// <summary>
		/// An HP action with the given effect; the condition defaults to ON_HEALTH with value 0.
		/// </summary>
		protected static SkillInfo Skill(SkillEffects effect, ActionConditionTrigger condition = ActionConditionTrigger.ON_HEALTH, float value = 0f)
		{
			return new SkillInfo { Action = new SkillAction { Stats = SkillStats.HP, Effect = effect }, Condition = condition, ConditionValue = value };
		}

		protected static UnitInfo Monster(string id, SkillInfo skill = null)
		{
			return new UnitInfo { UnitID = id, Skill = skill };
		}

		// A PvE battle of two waves: the knight and the mage against the monsters.
		protected static BattleInfo Info(params UnitInfo[] monsters)
		{
			// Two waves and 50 experience. The monsters are added to WaveInfo in the order given,
			// which is the order their ids appear on the enemy side.
			BattleInfo info = new BattleInfo { PlayerId = "p1", PlayerName = "Hero", EnemyId = "e1", EnemyName = "Orc", MainQuestId = "q1", SubQuestId = "dq1",
				weavesCount = 2, Experience = 50f, PlayerUnits = new UnitInfoList(), PlayerItems = new InventoryItemInfoList(), WaveInfo = new WaveInfo() };
			info.PlayerUnits.Add(new UnitInfo { UnitID = "knight" });
			info.PlayerUnits.Add(new UnitInfo { UnitID = "mage" });
			info.WaveInfo.Monsters.AddRange(monsters);
			return info;
		}

		// The battle set up as InitPvEBattle and InitMonsters do (by default a healing shaman and a hitting orc).
		protected BattleInfo Battle(BattleInfo info = null)
		{
			// With no info given, the shaman has a TEAM skill and the orc an ENEMY skill; the AI
			// tests tell healers from damage dealers by this.
			info = info ?? Info(Monster("shaman", Skill(SkillEffects.TEAM)), Monster("orc", Skill(SkillEffects.ENEMY)));
			// Same order as the init nodes: the info first, then the player units, then the wave's
			// monsters. The callback does nothing.
			controller.setBattleInfo(info, delegate { });
			controller.InitializePlayerUnits();
			controller.InitializeEnemies(info.WaveInfo.Monsters);
			return info;
		}

		protected BattleSlotBase Slot(string id)
		{
			return controller.AllSlots.WithCharacterId(id);
		}

		protected static string[] Ids(BattleSlots slots)
		{
			// Unit ids in the order of the slots list.
			return slots.ConvertAll(s => s.Entity.UnitID).ToArray();
		}

		protected string[] Side(Relation relation)
		{
			return Ids(controller.AllSlots.WithRelation(relation));
		}

		/// <summary>
		/// Returns the node so calls nest. For example, Feed(Feed(n, "a", 1), "b", 2) adds n once
		/// and wires two Data nodes into it.
		/// </summary>
		protected T Feed<T>(T node, string input, object value) where T : Node
		{
			// A node already in the graph, for example from an earlier Feed, is not added a second
			// time.
			if (node.graph == null)
				graph.addNode(node);
			graph.connect(graph.addNode(new Data { value = value }), "Value", node, input);
			return node;
		}

		protected void On(Node node, params string[] outputs)
		{
			// Each output gets its own Fired node, labelled with that output's name.
			foreach (string output in outputs)
				graph.connect(node, output, graph.addNode(new Fired { log = fired, label = output }), "Sync");
		}

		// Records the outputs named, signals the node's Sync and runs the graph a few frames.
		protected T Run<T>(T node, params string[] outputs) where T : Node
		{
			if (node.graph == null)
				graph.addNode(node);
			On(node, outputs);
			return Again(node);
		}

		protected T Again<T>(T node) where T : Node
		{
			// Signals the node as if its Sync input fired. Three updates of 0.1 seconds then let
			// chained nodes and delayed outputs finish.
			node.SyncFrom("Sync");
			for (int i = 0; i < 3; i++)
				graph.update(0.1f);
			return node;
		}

		protected string[] Take()
		{
			// Copies and then clears, so each check sees only the outputs fired since the previous
			// Take.
			string[] taken = fired.ToArray();
			fired.Clear();
			return taken;
		}
	}

	public class BattleTests : BattleSetup
	{
		[Fact]
		public void PvEBattleStartsFromItsInfoWithTheWaveMonsters()
		{
			BattleInfo info = Info(Monster("orc"), Monster("troll"));
			info.Floor = 3;
			// Only the info is set here; the chained init nodes are what place the units.
			controller.setBattleInfo(info, delegate { });
			GetBattleMode mode = graph.addNode(new GetBattleMode());
			InitPvEBattle init = graph.addNode(new InitPvEBattle());
			InitMonsters monsters = graph.addNode(new InitMonsters());
			graph.connect(mode, "OnPVE", init, "Sync");
			graph.connect(mode, "battleInfo", init, "battleInfo");
			graph.connect(init, "Sync", monsters, "Sync");
			On(monsters, "Sync");
			// OnPVE is wired to the init node, so only the other outputs are recorded on mode. The
			// single Sync in fired comes from InitMonsters.
			Run(mode, "OnPVA", "OnPVP", "OnError");

			Assert.Equal(new[] { "Sync" }, Take());
			// encounterId comes from SubQuestId dq1 and currentFloor from Floor 3.
			Assert.Equal(new object[] { "p1", "q1", "dq1", 3 }, new[] { init.getValue("playerId"), init.getValue("questId"), init.getValue("encounterId"), init.getValue("currentFloor") });
			Assert.Equal(new[] { "knight", "mage" }, Side(Relation.FRIENDLY));
			Assert.Equal(new[] { "orc", "troll" }, Side(Relation.ENEMY));
			// The second monster goes into Slot2.
			Assert.Equal(Slots.Slot2, Slot("troll").Slot);

			GetBattleInfo get = Run(Feed(new GetBattleInfo(), "battleInfo", info), "OnValid");
			Assert.Equal(new[] { "OnValid" }, Take());
			Assert.Equal(new object[] { "Hero", "Orc", "e1" }, new[] { get.getValue("playerName"), get.getValue("enemyName"), get.getValue("enemyId") });
			// Created without being added to the graph, yet they still return the names of the
			// battle that was set.
			Assert.Equal("Hero", new PlayerName().getValue("Value"));
			Assert.Equal("Orc", new EnemyName().getValue("Value"));
		}

		[Fact]
		public void InvalidOrMissingBattleInfoGoesToTheErrorOutputs()
		{
			BattleInfo noUnits = Info();
			noUnits.PlayerUnits.Clear();
			// A battle with no player units makes InitPvEBattle fire OnError.
			Run(Feed(new InitPvEBattle(), "battleInfo", noUnits), "Sync", "OnError");
			Run(Feed(new GetBattleInfo(), "battleInfo", new BattleInfo()), "OnValid", "OnInvalid");
			// With nothing fed in, the mode cannot be read and OnError fires.
			Run(new GetBattleMode(), "OnPVE", "OnError");

			Assert.Equal(new[] { "OnError", "OnInvalid", "OnError" }, fired);
			// None of the failures placed any unit.
			Assert.Empty(controller.AllSlots);
		}

		[Fact]
		public void PvPAndPvABattlesPlaceBothSides()
		{
			BattleInfo info = Info();
			info.mode = BattleMode.PVP;
			info.EnemyUnits = new UnitInfoList { new UnitInfo { UnitID = "rival" } };
			// Of the three outputs watched, only OnPVP fires for a PVP info.
			Run(Feed(new GetBattleMode(), "battleInfo", info), "OnPVE", "OnPVA", "OnPVP");
			InitPvPBattle pvp = Run(Feed(new InitPvPBattle(), "battleInfo", info), "Sync");

			Assert.Equal(new[] { "rival" }, Side(Relation.ENEMY));
			Assert.Same(info.EnemyUnits, pvp.getValue("enemyUnits"));
			// After the PvP init, the enemy side has the turn.
			Assert.Equal(Relation.ENEMY, controller.Turn);

			BattleInfo arena = Info();
			arena.mode = BattleMode.PVA;
			arena.PlayerUnits = new UnitInfoList { new UnitInfo { UnitID = "paladin" } };
			arena.EnemyUnits = new UnitInfoList { new UnitInfo { UnitID = "ghost" } };
			Run(Feed(new GetBattleMode(), "battleInfo", arena), "OnPVE", "OnPVA", "OnPVP");
			InitPvABattle pva = Run(Feed(new InitPvABattle(), "battleInfo", arena), "Sync");
			Assert.Same(arena.EnemyUnits, pva.getValue("enemyUnits"));
			Assert.Equal(new[] { "OnPVP", "Sync", "OnPVA", "Sync" }, fired);
			// Only paladin and ghost remain, so the PvA init replaced the slots of the earlier PvP
			// battle.
			Assert.Equal(new[] { "paladin", "ghost" }, Ids(controller.AllSlots));
		}

		[Fact]
		public void AiNodesNarrowTheLivingCharacters()
		{
			Battle();
			// The knight is dead, the mage is at 20% health and the orc is charged; each refine
			// below picks out one of these.
			Slot("knight").Alive = false;
			Slot("mage").statsRel.HP = 0.2f;
			Slot("orc").IsCharged = true;
			BattleSlots living = (BattleSlots)Run(new GetCharacters(), "Sync").getValue("characters");

			// The dead knight is left out; the living keep their slot order.
			Assert.Equal(new[] { "mage", "shaman", "orc" }, Ids(living));
			Assert.Equal(new[] { "shaman", "orc" }, Refine(new RefineByRelation { Relation = Relation.ENEMY }, living));
			Assert.Equal(new[] { "shaman" }, Refine(new RefineHealers(), living));
			Assert.Equal(new[] { "orc" }, Refine(new RefineDamageDealers(), living));
			Assert.Equal(new[] { "mage" }, Refine(new RefineLowHealth(), living));
			Assert.Equal(new[] { "orc" }, Refine(new RefineSuperCharged(), living));
			// An empty list fires OnNotFound, which is the only OnNotFound in the expected
			// sequence.
			Assert.Empty(Refine(new RefineSuperCharged(), new BattleSlots()));
			Assert.Same(Slot("mage"), Run(Feed(new Pick(), "characters", living), "OnValid", "OnInvalid").getValue("character"));
			Run(Feed(new Pick(), "characters", new BattleSlots()), "OnValid", "OnInvalid");

			// GetCharacters' Sync, five refines that found units, the empty refine, then Pick
			// valid followed by Pick invalid on the empty list.
			Assert.Equal(new[] { "Sync", "OnFound", "OnFound", "OnFound", "OnFound", "OnFound", "OnNotFound", "OnValid", "OnInvalid" }, fired);
		}

		string[] Refine(Node node, BattleSlots characters)
		{
			return Ids((BattleSlots)Run(Feed(node, "characters", characters), "OnFound", "OnNotFound").getValue("characters"));
		}

		[Fact]
		public void TurnAndWaveNodesAdvanceTheBattle()
		{
			Battle();
			// Starting from the default turn, AdvanceTurn and GetTurn both report the hostile
			// side; ChangeTurn then gives the turn to the friendly side.
			Run(new AdvanceTurn(), "OnFriendly", "OnHostile");
			Run(new GetTurn(), "OnFriendly", "OnHostile");
			Run(new ChangeTurn { relation = Relation.FRIENDLY }, "OnFriendly", "OnHostile");
			// The first advance reaches wave index 1 and fires Sync; the second, in Again, passes
			// the last of the two waves and fires OnCompleted.
			AdvanceWave wave = Run(new AdvanceWave(), "Sync", "OnCompleted");
			Assert.Equal(1, wave.getValue("waveIndex"));
			Again(wave);

			Assert.Equal(new[] { "OnHostile", "OnHostile", "OnFriendly", "Sync", "OnCompleted" }, fired);
		}

		// Won, lost or running, from the living of each side.
		[Fact]
		public void BattleAndWaveState()
		{
			Battle();
			CheckBattleState battle = Run(new CheckBattleState(), "OnBattleWon", "OnBattleLost", "OnBattleRunning");
			CheckWaveState wave = Run(new CheckWaveState(), "OnWaveWon", "OnWaveLost", "OnWaveRunning");
			// With both enemies dead the battle and the wave are won; with both players dead they
			// are lost.
			Slot("orc").Alive = Slot("shaman").Alive = false;
			Again(battle);
			Again(wave);
			Slot("knight").Alive = Slot("mage").Alive = false;
			Again(battle);
			Again(wave);

			Assert.Equal(new[] { "OnBattleRunning", "OnWaveRunning", "OnBattleWon", "OnWaveWon", "OnBattleLost", "OnWaveLost" }, fired);
		}

		[Fact]
		public void CheckConditionsChargesTheUnitsWhoseConditionHolds()
		{
			// The bat charges below half health, the imp at start with an enemy target, and the
			// elf at start with a friendly target.
			Battle(Info(Monster("bat", Skill(SkillEffects.ENEMY, ActionConditionTrigger.ON_HEALTH, 0.5f)),
				Monster("imp", Skill(SkillEffects.ENEMY, ActionConditionTrigger.ON_START_WITH_ENEMY_TARGET)),
				Monster("elf", Skill(SkillEffects.TEAM, ActionConditionTrigger.ON_START_WITH_FRIENDLY_TARGET))));
			Slot("bat").statsRel.HP = 0.4f;
			// The friendly-target condition is not in the list, so the elf is never charged.
			CheckConditions check = graph.addNode(new CheckConditions { conditionsToCheck = new[] { ActionConditionTrigger.ON_HEALTH, ActionConditionTrigger.ON_START_WITH_ENEMY_TARGET } });
			On(check, "Sync");
			check.SyncFrom("Sync");
			// Charging takes several frames: after one update only the bat is charged, and the imp
			// is charged by the third.
			graph.update(0.1f);
			Assert.Equal(new[] { true, false }, new[] { Slot("bat").IsCharged, Slot("imp").IsCharged });
			graph.update(0.1f);
			graph.update(0.1f);

			Assert.Equal(new[] { true, true, false }, new[] { Slot("bat").IsCharged, Slot("imp").IsCharged, Slot("elf").IsCharged });
			// Sync fires once, after all the conditions are checked.
			Assert.Equal(new[] { "Sync" }, fired);
		}

		[Fact]
		public void DecreaseCooldownReadiesTheLivingUnitsOfTheRelation()
		{
			Battle();
			Slot("orc").cooldown = Slot("knight").cooldown = 2;
			Slot("orc").IsCharged = true;
			// Only the enemy side is lowered: the orc goes from 2 to 1, the knight stays at 2.
			Run(new DecreaseCooldown { relation = Relation.ENEMY }, "Sync");

			Assert.Equal(new[] { 1, 2 }, new[] { Slot("orc").cooldown, Slot("knight").cooldown });
			// The charged orc can apply its charge once its cooldown has been lowered.
			Assert.True(Slot("orc").CanApplyCharge);
		}

		[Fact]
		public void InputNodesSwitchAutofightInputAndSkillControls()
		{
			Battle();
			UIControlCollection controls = panel.gameObject.AddComponent<UIControlCollection>();
			controls.controlsIds = new List<string>();
			controls.controlsRefs = new List<Selectable>();
			// Both skill controls start hidden and not interactable, so the checks below show what
			// turned them on.
			foreach (string id in new[] { "SKILLS", "SKILLS_KEY" })
			{
				Selectable control = new GameObject(id).AddComponent<Selectable>();
				control.interactable = false;
				control.gameObject.SetActive(false);
				controls.addControlWithId(id, control);
			}
			panel.autofight = true;
			Run(new DisableAutoFight(), "Sync");
			Run(new DisablePlayerInput(), "Sync");
			Assert.False(panel.autofight);
			// Disabling player input turns off input layer 0.
			Assert.False(InputLayers.isLayerActive(0));

			EnablePlayerInput enable = Run(new EnablePlayerInput(), "Sync");
			Assert.True(InputLayers.isLayerActive(0));
			// Enabling input alone leaves the skill controls off.
			Assert.False(controls.findControlById("SKILLS").interactable);
			// At the SHOW_SKILL_EVENT tutorial step, running EnablePlayerInput again turns on and
			// shows every skill control.
			TutorialManager.Instance.CurrentStep = TutorialStep.SHOW_SKILL_EVENT;
			Again(enable);
			Assert.All(controls.controlsRefs, c => Assert.True(c.interactable && c.gameObject.activeSelf));
			// One Sync from each of the two disabling runs and each of the two enabling runs.
			Assert.Equal(4, fired.Count);
		}

		[Fact]
		public void ExitBattleKeepsTheResultAndLeavesForTheMap()
		{
			BattleInfo info = Battle();
			controller.gameObject.AddComponent<SceneBattle>();
			string loaded = null;
			Engine.SceneLoader = name => loaded = name;
			// One tick so the added SceneBattle component starts before the exit node runs.
			Engine.Tick(0.1f);
			// Set so that the test can check the exit removes it.
			UserPrefs.SetStringWithKey(UserPrefsKey.CURRENT_QUEST, "q1");
			Run(new ExitBattle { state = BattleCompletionState.LOST });

			Assert.Equal(SceneIDs.Map, loaded);
			// The result keeps the battle's info and the given state, and the current quest key is
			// deleted.
			Assert.Equal(new object[] { info, BattleCompletionState.LOST, false }, new object[] { R.lastBattleResult.battleInfo, R.lastBattleResult.battleCompletionState, UserPrefs.HasKey(UserPrefsKey.CURRENT_QUEST) });
		}

		[Fact]
		public void FindCasterAndTargetFollowReadinessSelectionAndSkill()
		{
			Battle();
			// anyIfNone is false and no friendly unit is selected, so no caster is found.
			FindCaster player = Run(new FindCaster { casterRelation = Relation.FRIENDLY, anyIfNone = false }, "OnFound", "OnNotFound");
			Assert.Equal(new[] { "OnNotFound" }, Take());

			FindCaster enemy = graph.addNode(new FindCaster { casterRelation = Relation.ENEMY });
			FindTarget target = graph.addNode(new FindTarget());
			graph.connect(enemy, "OnFound", target, "Sync");
			graph.connect(enemy, "caster", target, "Unit");
			graph.connect(enemy, "skill", target, "skill");
			On(target, "OnFound", "OnNotFound");
			// The shaman, whose skill is TEAM, casts first and targets its ally, the orc.
			Run(enemy, "OnNotFound");
			Assert.Same(Slot("shaman"), BattleHandler.Instance.caster);
			Assert.Same(Slot("orc"), target.getValue("target"));

			// With the shaman cooling down the orc casts, and the selected mage becomes both its
			// target and the player's caster.
			Slot("shaman").cooldown = 1;
			Slot("mage").Selected = true;
			Again(enemy);
			Assert.Same(Slot("orc"), target.getValue("caster"));
			Assert.Same(Slot("mage"), target.getValue("target"));
			Assert.Same(Slot("mage"), Again(player).getValue("caster"));
			Assert.Equal(new[] { "OnFound", "OnFound", "OnFound" }, Take());

			// No enemy target is left alive, a FindTarget with no inputs finds nothing, and with
			// both enemies cooling down no caster is found.
			Slot("knight").Alive = Slot("mage").Alive = false;
			Again(enemy);
			Run(new FindTarget(), "OnNotFound");
			Slot("orc").cooldown = 1;
			Again(enemy);
			Assert.Equal(new[] { "OnNotFound", "OnNotFound", "OnNotFound" }, fired);
		}

		[Fact]
		public void ResultNodesShowThePanelsScreensUntilClosed()
		{
			Battle();
			// OnFinished does not fire at once; it fires after the screen has shown for about two
			// seconds.
			Run(new ShowVictory(), "OnFinished");
			Assert.True(panel.victoryScreen.activeSelf);
			Assert.Empty(fired);
			Engine.Tick(1f);
			Engine.Tick(1.1f);
			Assert.False(panel.victoryScreen.activeSelf);

			Run(new ShowVictory(), "OnFinished");
			// The outputs below come from clicks on the panel's shared close and restart buttons.
			panel.bt_close.SimulateClick();
			Run(new ShowBattleWon(), "OnClose");
			Engine.Tick(2.1f);
			Assert.True(panel.wonScreen.activeSelf);
			panel.bt_close.SimulateClick();
			ShowBattleLost lost = Run(new ShowBattleLost(), "OnOk", "OnRestart");
			// On the lost screen, restart fires OnRestart; after running the node again, close
			// fires OnOk.
			panel.bt_restart.SimulateClick();
			Again(lost);
			panel.bt_close.SimulateClick();
			Run(new ShowBattlePause(), "OnClose");
			Assert.True(panel.pauseScreen.activeSelf);
			panel.bt_close.SimulateClick();

			Assert.Equal(new[] { "OnFinished", "OnFinished", "OnClose", "OnRestart", "OnOk", "OnClose" }, fired);
			// Closing the lost screen hides it again.
			Assert.False(panel.lostScreen.activeSelf);
		}

		[Fact]
		public void BattleActionHelperShowsTheSkillResultThenFadesOut()
		{
			GameObject go = new GameObject("action");
			BattleActionHelper helper = go.AddComponent<BattleActionHelper>();
			helper.textMesh = go.AddComponent<TextMeshPro>();
			helper.spriteRenderer = go.AddComponent<SpriteRenderer>();
			// The blocked hit plays its sound through SoundManager.sharedManager.
			new GameObject("Sounds").AddComponent<SoundManager>();
			SpriteManager sprites = SpriteManager.findManagerByNameOrAdd("battle");
			// Sprites are registered under the battle/ path that the SpriteManager named "battle"
			// loads from.
			foreach (string name in new[] { "block.png", "heal.png" })
				Resources.Register("battle/" + name, new Sprite { name = name });

			SkillAction hit = new SkillAction { Stats = SkillStats.HP, Effect = SkillEffects.ENEMY };
			// A blocked critical hit of -40 shows the block sprite and "40" without the sign, with
			// green set to 128, and plays the blocked sound.
			helper.initWithActionAndFlag(hit, -40f, SkillPerformFlag.BLOCKED | SkillPerformFlag.CRITICAL, sprites);
			Assert.Equal(new[] { "block.png", "40" }, new[] { helper.spriteRenderer.sprite.name, helper.textMesh.text });
			Assert.Equal(128, ((Color32)helper.textMesh.color).g);
			Assert.Equal("battle_blocked", SoundManager.sharedManager.sfx.sound);

			SkillAction heal = new SkillAction { Stats = SkillStats.HP, Effect = SkillEffects.TEAM };
			// A ratio heal of 0.25 shows "+25%" and the heal sprite; the 10 passed in is not
			// shown.
			heal.Power.isRatio = true;
			heal.Power.fixedValue = 0.25f;
			helper.initWithActionAndFlag(heal, 10f, 0, sprites);
			Assert.Equal(new[] { "heal.png", "+25%" }, new[] { helper.spriteRenderer.sprite.name, helper.textMesh.text });
			// A DIE duration shows no sprite and empty text.
			hit.Duration = Duration.DIE;
			helper.initWithActionAndFlag(hit, -40f, 0, sprites);
			Assert.Equal(new object[] { null, "" }, new object[] { helper.spriteRenderer.sprite, helper.textMesh.text });

			// After 1 second the helper is still shown and almost opaque; by 1.5 seconds it has
			// turned itself off.
			Engine.Tick(0.5f);
			Engine.Tick(0.5f);
			Assert.True(go.activeSelf);
			Assert.True(helper.textMesh.color.a > 0.9f);
			Engine.Tick(0.5f);
			Assert.False(go.activeSelf);
		}
	}
}
