/*
 * Tests the dialog controller by loading dialogs from XML text and calling its event methods
 * (OnPopUp, OnTurn, OnSkip, OnStart, OnCast, OnSelect, OnDeath) directly. Each test resets the
 * engine and builds a Host, which records the id of every dialog it starts. It gives the Host a
 * dialogs file and, optionally, a controller file, then calls Init; D builds one dialog element.
 * Engine ticks move delay actions forward. The tests check which dialogs started and in what
 * order, along with active flags, the current action and saved PlayerPrefs.
 */
using System.Collections.Generic;
using Saga.Common;
using UnityEngine;
using Xunit;

namespace Saga.Tests
{
	public class DialogTests
	{
		// The battle's dialog controller as a host extends it: records the dialogs it starts.
		public class Host : DialogController
		{
			public List<string> started = new List<string>();

			/// <summary>
			/// Conditions read the battle's slots through this property; it is null when no
			/// BattleController exists, and values set on it are ignored.
			/// </summary>
			public override BattleSlots slots
			{
				get { return BattleController.Instance ? BattleController.Instance.AllSlots : null; }
				set { }
			}

			public override void OnDialogStarted(Dialog dialog)
			{
				started.Add(dialog.id);
			}
		}

		/// <summary>
		/// Wraps the fragments in their root elements, calls Init, then ticks once.
		/// </summary>
		static Host Init(string dialogs, string controller = null)
		{
			Host host = new GameObject("dialogs").AddComponent<Host>();
			host.xml = new TextAsset("<dialogs>" + dialogs + "</dialogs>");
			if (controller != null)
			{
				host.xmlController = new TextAsset("<controller>" + controller + "</controller>");
			}
			host.Init();
			Engine.Tick(0.1f);
			return host;
		}

		/// <summary>
		/// For example, D("x", "trigger=\"Skip\"", "", "&lt;delay/&gt;") gives a Skip dialog with
		/// no conditions and a single delay.
		/// </summary>
		static string D(string id, string attributes, string conditions, string actions)
		{
			return "<dialog id=\"" + id + "\" " + attributes + "><conditions>" + conditions + "</conditions><actions>" + actions + "</actions></dialog>";
		}

		static BattleController Battle(string subQuestId)
		{
			BattleController battle = new GameObject("battle").AddComponent<BattleController>();
			// Sets MainQuestId to forest and SubQuestId to the given id; the location and quest
			// conditions below match these.
			battle.setBattleInfo(new BattleInfo { MainQuestId = "forest", SubQuestId = subQuestId }, () => { });
			return battle;
		}

		static BattleSlotBase Unit(string id, Relation relation, Slots slot)
		{
			BattleSlotBase unit = new GameObject(id).AddComponent<BattleSlotBase>();
			unit.init(new UnitInfo { UnitID = id }, relation, slot);
			// Added to AllSlots so that the exists, slot and character conditions can find the
			// unit.
			BattleController.Instance.AllSlots.Add(unit);
			return unit;
		}

		static void Ticks(int count, float dt = 0.1f)
		{
			for (int i = 0; i < count; i++)
			{
				Engine.Tick(dt);
			}
		}

		[Fact]
		public void PopUpEventRunsTheDialogsActionsInOrderThenAppliesRepeatNever()
		{
			Engine.Reset();
			Host host = Init(
				D("hint", "trigger=\"PopUp\" repeat=\"Never\"", "<popup popUpId=\"shop\" closed=\"true\"/>", "<delay time=\"0.45\"/><trigger id=\"next\"/>")
				+ D("next", "trigger=\"Turn\" active=\"false\" repeat=\"Always\"", "", "<delay time=\"0.2\"/>"));
			Dialog hint = host.findDialogById("hint");
			Dialog next = host.findDialogById("next");

			// hint starts, and its first action is the 0.45 second delay.
			host.OnPopUp("shop", true);
			Assert.Equal(new[] { "hint" }, host.started);
			Assert.IsType<DialogActionDelay>(host.currentDialogAction);
			// After 0.3 seconds the delay is still running, so the trigger action has not yet
			// enabled next.
			Ticks(3);
			Assert.False(next.active);
			Assert.True(hint.active);

			// After 0.6 seconds the trigger has enabled next, and hint, marked Never, is switched
			// off. The action index 2 is past its last action.
			Ticks(3);
			Assert.True(next.active);
			Assert.False(hint.active);
			Assert.Null(host.currentDialogAction);
			Assert.Equal(2, host.currentDialogActionIndex);

			// The second popup starts nothing because hint is off; next, marked Always, starts on
			// each of the two turns.
			host.OnPopUp("shop", true);
			host.OnTurn(Relation.FRIENDLY);
			Ticks(3);
			host.OnTurn(Relation.ENEMY);
			Assert.Equal(new[] { "hint", "next", "next" }, host.started);
			Assert.True(next.active);
		}

		[Fact]
		public void DialogRunsOnlyWhenItsConditionsHold()
		{
			Engine.Reset();
			Host host = Init(
				D("closedShop", "trigger=\"PopUp\" repeat=\"Always\"", "<popup popUpId=\"shop\" closed=\"true\"/>", "<delay/>")
				+ D("ally", "trigger=\"Turn\" repeat=\"Always\"", "<relation relation=\"FRIENDLY\"/>", "<delay/>")
				+ D("notAlly", "trigger=\"Turn\" repeat=\"Always\"", "<relation relation=\"friendly\" op=\"NotEqual\"/>", "<delay/>"));

			// A popup that is not closed, or one with another id, matches no dialog.
			host.OnPopUp("shop", false);
			host.OnPopUp("bag", true);
			Assert.Empty(host.started);

			// notAlly starts only on the enemy turn and ally only on the friendly turn, even with
			// notAlly's lowercase relation value.
			host.OnTurn(Relation.ENEMY);
			host.OnTurn(Relation.FRIENDLY);
			Assert.Equal(new[] { "notAlly", "ally" }, host.started);
		}

		[Fact]
		public void DialogAndActionRunByTheirProbability()
		{
			Engine.Reset();
			// A fixed seed keeps the random draws the same on every run.
			UnityEngine.Random.InitState(7);
			Host host = Init(
				D("never", "trigger=\"Skip\" repeat=\"Always\" probability=\"0\"", "", "<delay/>")
				+ D("half", "trigger=\"Skip\" repeat=\"Always\" probability=\"0.5\"", "", "<delay time=\"5\" probability=\"0\"/><delay time=\"1\"/>"));

			for (int i = 0; i < 200; i++)
			{
				host.OnSkip(Relation.ENEMY);
			}
			Assert.DoesNotContain("never", host.started);
			// With probability 0.5, about half of the 200 skips start the dialog.
			Assert.InRange(host.started.Count, 70, 130);
			// The first delay has probability 0 and is passed over, so the running action is the
			// second one.
			Assert.Same(host.currentDialog.actions[1], host.currentDialogAction);
		}

		[Fact]
		public void RepeatOnceDisablesTheDialogAndPreserveKeepsThatAcrossInit()
		{
			Engine.Reset();
			Host host = Init(
				D("kept", "trigger=\"Skip\" repeat=\"Once\" preserve=\"true\"", "", "<delay/>")
				+ D("temp", "trigger=\"Turn\" repeat=\"Once\"", "", "<delay/>"));

			host.OnSkip(Relation.FRIENDLY);
			Ticks(1);
			host.OnTurn(Relation.FRIENDLY);
			Ticks(1);
			host.OnSkip(Relation.FRIENDLY);
			host.OnTurn(Relation.FRIENDLY);
			Assert.Equal(new[] { "kept", "temp" }, host.started);
			// preserve saves the Once dialog under dlg_kept; the dialog without preserve saves
			// nothing.
			Assert.Equal(1, PlayerPrefs.GetInt("dlg_kept"));
			Assert.False(PlayerPrefs.HasKey("dlg_temp"));

			// Re-running Init keeps the preserved dialog off but makes temp active again.
			host.Init();
			Assert.False(host.findDialogById("kept").active);
			Assert.True(host.findDialogById("temp").active);
			host.OnSkip(Relation.FRIENDLY);
			host.OnTurn(Relation.FRIENDLY);
			Assert.Equal(new[] { "kept", "temp", "temp" }, host.started);
		}

		[Fact]
		public void StartDialogsRunOneAfterAnotherAndADialogMayHaveNoConditionsOrActions()
		{
			Engine.Reset();
			Host host = Init(
				D("first", "trigger=\"Start\"", "", "<delay time=\"0.15\"/>")
				+ D("second", "trigger=\"Start\"", "", "<delay/>")
				+ "<dialog id=\"bare\" trigger=\"Skip\"/>");

			host.OnStart();
			Assert.Equal(new[] { "first" }, host.started);
			// After 0.2 seconds the first dialog's 0.15 second delay is over, and the second Start
			// dialog begins.
			Ticks(2);
			Assert.Equal(new[] { "first", "second" }, host.started);
			Assert.Empty(host.findDialogById("bare").actions);
		}

		[Fact]
		public void DisabledGroupsDialogsWaitUntilATriggerEnablesTheGroup()
		{
			Engine.Reset();
			Host host = Init(
				"<group id=\"later\" active=\"false\">"
				+ D("inside", "trigger=\"Skip\" repeat=\"Always\"", "", "<delay/>")
				+ D("greeting", "trigger=\"Start\"", "", "<delay/>")
				+ "</group>"
				+ D("opener", "trigger=\"Turn\"", "", "<trigger id=\"later\"/>"));

			host.OnSkip(Relation.FRIENDLY);
			host.OnStart();
			// Dialogs inside an inactive group cannot be found and do not run.
			Assert.Null(host.findDialogById("inside"));
			Assert.Empty(host.started);

			host.OnTurn(Relation.FRIENDLY);
			Ticks(2);
			// The trigger enables the group, and its Start dialog, greeting, then starts without
			// another OnStart.
			Assert.Equal(new[] { "opener", "greeting" }, host.started);
			host.OnSkip(Relation.FRIENDLY);
			Assert.Equal("inside", host.started[2]);
		}

		[Fact]
		public void BattleConditionsReadTheEventsCharactersAndTheBattle()
		{
			Engine.Reset();
			BattleController battle = Battle("q1");
			BattleSlotBase hero = Unit("hero", Relation.FRIENDLY, Slots.Slot2);
			BattleSlotBase orc = Unit("orc", Relation.ENEMY, Slots.Slot1);
			Host host = Init(
				D("weakHero", "trigger=\"Cast\" repeat=\"Always\"", "<caster characterId=\"orc\"/><target characterId=\"hero\"/><character characterId=\"orc\"/><health value=\"0.3\"/>", "<delay/>")
				+ D("ready", "trigger=\"Select\" repeat=\"Always\"", "<canMove/><cooldown value=\"0\"/><exists characterId=\"orc\"/><exists characterId=\"troll\" op=\"NotEqual\"/>", "<delay/>")
				+ D("fallen", "trigger=\"Death\" repeat=\"Always\"", "<death/><slot slot=\"Slot2\"/><relation relation=\"FRIENDLY\"/>", "<delay/>")
				+ D("place", "trigger=\"Skip\" repeat=\"Always\"", "<quest questId=\"q1\"/><location locationId=\"forest\"/><tutorial step=\"FIRST_BATTLE\"/>", "<delay/>"));

			// Each dialog is tried first while one of its conditions fails and starts only on its
			// last try: the hero at full health, then no move on the friendly turn, then cooldown
			// 1, then the hero still alive, then the wrong tutorial step.
			host.OnCast(orc, hero);
			hero.statsRel.HP = 0.2f;
			host.OnCast(orc, hero);
			host.OnSelect(orc);
			battle.Turn = Relation.ENEMY;
			orc.cooldown = 1;
			host.OnSelect(orc);
			orc.cooldown = 0;
			host.OnSelect(orc);
			host.OnDeath(orc, hero);
			hero.Alive = false;
			host.OnDeath(orc, hero);
			host.OnSkip(Relation.FRIENDLY);
			TutorialManager.Instance.CurrentStep = TutorialStep.FIRST_BATTLE;
			host.OnSkip(Relation.FRIENDLY);
			Assert.Equal(new[] { "weakHero", "ready", "fallen", "place" }, host.started);
		}

		[Fact]
		public void ControllerFileEnablesAndDisablesGroupsByItsConditions()
		{
			Engine.Reset();
			Battle("q1");
			Unit("hero", Relation.FRIENDLY, Slots.Slot1);
			Host host = Init(
				"<group id=\"q1\" active=\"false\">" + D("q1Start", "trigger=\"Start\"", "", "<delay/>") + "</group>"
				+ "<group id=\"q2\" active=\"false\">" + D("q2Skip", "trigger=\"Skip\" repeat=\"Always\"", "", "<delay/>") + "</group>"
				+ "<group id=\"main\">" + D("mainSkip", "trigger=\"Skip\" repeat=\"Always\"", "", "<delay/>") + "</group>",
				"<group id=\"q1\" active=\"true\"><conditions><quest questId=\"q1\"/></conditions></group>"
				+ "<group id=\"q2\" active=\"true\"><conditions><quest questId=\"q2\"/></conditions></group>"
				+ "<group id=\"main\" active=\"false\"><conditions><exists characterId=\"hero\"/></conditions></group>");

			// The controller enables q1 because the quest is q1, so q1Start has already started.
			// It keeps q2 off and turns main off because the hero exists.
			host.OnSkip(Relation.FRIENDLY);
			Assert.Equal(new[] { "q1Start" }, host.started);
			Assert.Null(host.findDialogById("mainSkip"));
		}
	}
}
