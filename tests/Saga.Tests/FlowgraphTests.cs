/*
 * Exercises the flowgraph runtime by wiring nodes in code and checking what reaches Probe nodes
 * placed after them. Each test builds on the shared graph field. It usually hangs nodes off a
 * Start with Started and attaches a Probe to an output with After, then drives the graph with
 * startGraph, update or a direct SyncFrom on one node. A Probe records its In input each time its
 * Sync runs, so the length of seen counts signals and its entries show the data present at that
 * moment. The constructor resets the engine so engine-wide state does not pass between tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using flowgraph;
using flowgraph.nodes.common;
using flowgraph.nodes.console;
using flowgraph.nodes.data;
using flowgraph.nodes.input;
using flowgraph.nodes.logic;
using flowgraph.nodes.text;
using flowgraph.nodes.unity;
using flowgraph.nodes.unity.sprites;
using UnityEngine;
using Xunit;

namespace Saga.Tests
{
	// Records the signals it gets and the value of its "In" input at that time.
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphInput("In", AnchorType.Other)]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	public class Probe : Node
	{
		/// <summary>
		/// Grows by one entry per Sync call, so tests read Count as the number of signals received
		/// and the items as the In values seen.
		/// </summary>
		public List<object> seen = new List<object>();

		public void Sync()
		{
			// In is read when the signal arrives, which is why a Probe after Format sees the text
			// Format produced in that same signal.
			seen.Add(getInputValue("In", null));
		}
	}

	// Builds graphs in code as a host does.
	public static class GraphBuilder
	{
		/// <summary>
		/// Returns the new Probe so a test can also wire data into its In input and later read
		/// seen; the default input Sync makes the Probe count the signals on output.
		/// </summary>
		public static Probe After(this Graph graph, Node node, string output, string input = "Sync")
		{
			Probe probe = graph.addNode(new Probe());
			graph.connect(node, output, probe, input);
			return probe;
		}

		/// <summary>
		/// Each call adds its own Start, so several started nodes in one graph all begin on the
		/// same startGraph("Sync"), as DelayAndSignalWaitTheirTime relies on.
		/// </summary>
		public static T Started<T>(this Graph graph, T node) where T : Node
		{
			graph.addNode(node);
			graph.connect(graph.addNode(new Start()), "Sync", node, "Sync");
			return node;
		}
	}

	public class FlowgraphTests
	{
		/// <summary>
		/// xUnit builds a new instance of the class for every Fact, so each test gets an empty
		/// graph.
		/// </summary>
		Graph graph = new Graph();

		public FlowgraphTests()
		{
			// Clears engine-wide state such as pending ticks and input so tests do not see each
			// other's leftovers.
			Engine.Reset();
		}

		[Fact]
		public void GraphRunsFromItsStartAndPassesDataAlongConnections()
		{
			// The placeholders {0} and {1} are filled from the inputs named "0" and "1": with
			// "hero" and 7 the probe expects the single value "hero has 7".
			Format format = graph.Started(new Format { format = "{0} has {1}" });
			StringMy name = graph.addNode(new StringMy { value = "hero" });
			Number hp = graph.addNode(new Number { value = 7 });
			graph.connect(name, "Value", format, "0");
			graph.connect(hp, "Value", format, "1");
			Probe probe = graph.After(format, "Sync");
			graph.connect(format, "Value", probe, "In");
			// This Start has SyncName Other, so startGraph("Sync") must not trigger it, which the
			// empty other.seen checks.
			Probe other = graph.After(graph.addNode(new Start { SyncName = "Other" }), "Sync");

			graph.startGraph("Sync");

			Assert.Equal(new object[] { "hero has 7" }, probe.seen);
			Assert.Empty(other.seen);
		}

		[Fact]
		public void ExecuteRunsItsChildGraphUntilAnEndReturnsThroughItsOutput()
		{
			// Child graph: Start, then a one-second Delay, then End; Execute is expected to signal
			// its own Sync only when the child reaches End.
			Graph child = new Graph("child");
			Delay wait = child.addNode(new Delay { Time = 1f });
			child.connect(child.addNode(new Start()), "Sync", wait, "Sync");
			child.connect(wait, "Sync", child.addNode(new End()), "Sync");
			Execute execute = graph.Started(new Execute { childGraph = child });
			Probe probe = graph.After(execute, "Sync");

			graph.startGraph("Sync");
			// 0.5 is short of the one-second delay and 0.5 + 0.6 = 1.1 passes it, so the probe
			// fires only after the second update, with Execute and the child both stopped by then.
			graph.update(0.5f);
			Assert.Empty(probe.seen);
			graph.update(0.6f);

			Assert.Single(probe.seen);
			Assert.False(execute.isRunning);
			Assert.False(child.isRunning);
		}

		[Fact]
		public void EndWithoutSyncNodeStopsTheChildGraphAndEndWithoutParentStopsItsGraph()
		{
			Graph child = new Graph("child");
			// With SyncNode off, End is expected to stop the child without Execute passing a
			// signal to its output.
			child.connect(child.addNode(new Start()), "Sync", child.addNode(new End { SyncNode = false }), "Sync");
			Execute execute = graph.Started(new Execute { childGraph = child });
			Probe probe = graph.After(execute, "Sync");
			graph.startGraph("Sync");
			Assert.Empty(probe.seen);
			Assert.False(execute.isRunning);
			Assert.False(child.isRunning);

			// A graph run without any Execute above it: End is expected to stop the graph itself
			// and the Signal still running in it.
			Graph alone = new Graph();
			Signal signal = alone.addNode(new Signal());
			alone.connect(alone.addNode(new Start()), "Sync", signal, "Sync");
			alone.connect(signal, "Sync", alone.addNode(new End()), "Sync");
			alone.startGraph("Sync");
			alone.update(1f);
			Assert.False(alone.isRunning);
			Assert.False(signal.isRunning);
		}

		[Fact]
		public void RestartStartsAgainAndStopEndsItsNode()
		{
			Signal signal = graph.Started(new Signal { Time = 1f });
			// Stop is pointed at the Signal through nodeToGo; syncing Stop must end that Signal
			// and still pass one signal on to its own output.
			Stop stop = graph.addNode(new Stop { nodeToGo = signal });
			Probe afterStop = graph.After(stop, "Sync");
			// Restart named Again triggers only the Start whose SyncName is Again, so the stopped
			// Signal under the default Start stays stopped.
			Restart restart = graph.addNode(new Restart { SyncName = "Again" });
			Probe again = graph.After(graph.addNode(new Start { SyncName = "Again" }), "Sync");
			graph.startGraph("Sync");

			stop.SyncFrom("Sync");
			Assert.False(signal.isRunning);
			Assert.Single(afterStop.seen);

			restart.SyncFrom("Sync");
			Assert.Single(again.seen);
			Assert.False(signal.isRunning);
		}

		[Fact]
		public void DelayAndSignalWaitTheirTime()
		{
			Delay delay = graph.Started(new Delay { Time = 1f });
			Probe delayed = graph.After(delay, "Sync");
			Signal signal = graph.Started(new Signal { Time = 0.5f });
			Probe signals = graph.After(signal, "Sync");
			graph.startGraph("Sync");

			// After 0.9 the one-second Delay has not fired but the half-second Signal has fired
			// once; after 0.9 + 0.2 + 0.5 = 1.6 the Delay has fired once and the test expects
			// exactly two Signal firings.
			graph.update(0.9f);
			Assert.Empty(delayed.seen);
			Assert.Single(signals.seen);
			graph.update(0.2f);
			graph.update(0.5f);
			Assert.Single(delayed.seen);
			Assert.Equal(2, signals.seen.Count);

			// With stableSignal off the period is randomized; calling Sync directly must leave
			// timeTotal between Time and Time + Offset, here 2 to 3.
			Signal random = new Signal { stableSignal = false, Time = 2f, Offset = 1f };
			random.Sync();
			Assert.InRange(random.timeTotal, 2f, 3f);
		}

		[Fact]
		public void SequenceSignalsItsOutputsOneAFrame()
		{
			Sequence sequence = graph.Started(new Sequence());
			// After update number f (counting from 0) outputs Sync1 to Sync(f+1) have each fired
			// once and the rest not yet: one output per frame, in order.
			Probe[] outputs = { graph.After(sequence, "Sync1"), graph.After(sequence, "Sync2"), graph.After(sequence, "Sync3"), graph.After(sequence, "Sync4") };
			graph.startGraph("Sync");

			for (int frame = 0; frame < 4; frame++)
			{
				graph.update(0.1f);
				for (int i = 0; i < 4; i++)
					Assert.Equal(i <= frame ? 1 : 0, outputs[i].seen.Count);
			}
			// A fifth update, one past the last output, must leave the Sequence stopped.
			graph.update(0.1f);
			Assert.False(sequence.isRunning);
		}

		[Fact]
		public void ForeachGivesOneItemAFrameAndFinishesAtOnceWithoutItems()
		{
			Data items = graph.addNode(new Data { value = new List<string> { "a", "b" } });
			Foreach loop = graph.Started(new Foreach());
			graph.connect(items, "Value", loop, "Array");
			Probe step = graph.After(loop, "OnStep");
			graph.connect(loop, "Item", step, "In");
			Probe finished = graph.After(loop, "OnFinished");
			graph.startGraph("Sync");

			// One item per update through the Item output: "a" after the first, "a" and "b" after
			// the second, with OnFinished firing during that same second update.
			graph.update(0.1f);
			Assert.Equal(new object[] { "a" }, step.seen);
			graph.update(0.1f);
			Assert.Equal(new object[] { "a", "b" }, step.seen);
			Assert.Single(finished.seen);

			// With a null Array, a new Sync must signal OnFinished at once within the call and
			// give no further step.
			items.value = null;
			loop.SyncFrom("Sync");
			Assert.Equal(2, finished.seen.Count);
			Assert.Equal(2, step.seen.Count);
		}

		[Fact]
		public void WhileGivesTheNextItemOnIncrement()
		{
			Data items = graph.addNode(new Data { value = new List<int> { 4, 5 } });
			While loop = graph.Started(new While());
			graph.connect(items, "Value", loop, "Array");
			Probe step = graph.After(loop, "OnStep");
			graph.connect(loop, "Index", step, "In");
			Probe finished = graph.After(loop, "OnFinished");
			graph.startGraph("Sync");

			// While gives its first step during startGraph with no update: Index 0, Length 2 and
			// Item 4; each Increment then moves one index on, and by the last item OnFinished has
			// fired once.
			Assert.Equal(new object[] { 0 }, step.seen);
			Assert.Equal(2, loop.getValue("Length"));
			Assert.Equal(4, loop.getValue("Item"));
			loop.SyncFrom("Increment");
			Assert.Equal(new object[] { 0, 1 }, step.seen);
			Assert.Equal(5, loop.getValue("Item"));
			Assert.Single(finished.seen);
		}

		[Fact]
		public void QueueHandsOutOneItemPerIncrement()
		{
			StringMy item = graph.addNode(new StringMy { value = "first" });
			flowgraph.nodes.common.Queue queue = graph.addNode(new flowgraph.nodes.common.Queue());
			graph.connect(item, "Value", queue, "Item");
			Probe handed = graph.After(queue, "Sync");
			graph.connect(queue, "Item", handed, "In");

			// The Queue takes its Item input on each Sync, "first" then "second"; only the first
			// is handed on at once, the second waits for an Increment, and an Increment with
			// nothing left must stop the Queue.
			queue.SyncFrom("Sync");
			item.value = "second";
			queue.SyncFrom("Sync");
			Assert.Equal(new object[] { "first" }, handed.seen);
			queue.SyncFrom("Increment");
			Assert.Equal(new object[] { "first", "second" }, handed.seen);
			queue.SyncFrom("Increment");
			Assert.False(queue.isRunning);
		}

		/// <summary>
		/// Builds a separate graph with only OnTrue connected, syncs IfElse directly and reports
		/// whether OnTrue fired exactly once; a false result means OnTrue did not fire.
		/// </summary>
		bool Compare(Node a, Node b, IfElse.Operation operation)
		{
			Graph g = new Graph();
			IfElse test = g.addNode(new IfElse { operation = operation });
			g.connect(g.addNode(a), "Value", test, "A");
			g.connect(g.addNode(b), "Value", test, "B");
			Probe yes = g.addNode(new Probe());
			g.connect(test, "OnTrue", yes, "Sync");
			test.SyncFrom("Sync");
			return yes.seen.Count == 1;
		}

		[Fact]
		public void IfElseComparesByTheAnchorTypeOfA()
		{
			// Number 3 against Float 2.5 with Greater is true, so numbers of different node types
			// compare as numbers; the strings "a" and "b" differ for Not while Greater is false
			// for them.
			Assert.True(Compare(new Number { value = 3 }, new Float { value = 2.5f }, IfElse.Operation.Greater));
			Assert.True(Compare(new StringMy { value = "a" }, new StringMy { value = "b" }, IfElse.Operation.Not));
			Assert.False(Compare(new StringMy { value = "a" }, new StringMy { value = "b" }, IfElse.Operation.Greater));
			Assert.True(Compare(new BoolMy { value = true }, new BoolMy { value = true }, IfElse.Operation.Equal));
			// Data values must compare equal both for one shared object and for two separately
			// boxed 1 values, so equality here is not by reference only.
			object same = new object();
			Assert.True(Compare(new Data { value = same }, new Data { value = same }, IfElse.Operation.Equal));
			Assert.True(Compare(new Data { value = 1 }, new Data { value = 1 }, IfElse.Operation.Equal));
		}

		[Fact]
		public void ToStringConsoleLogAndValueNodesPassTheirValues()
		{
			Vector3My vector = graph.addNode(new Vector3My { value = new Vector3(1f, 2f, 3f) });
			flowgraph.nodes.common.ToString text = graph.Started(new flowgraph.nodes.common.ToString());
			// Only the Y output, 2, goes into ToString, so result is "2" and ConsoleLog writes
			// that text.
			graph.connect(vector, "Y", text, "data");
			ConsoleLog log = graph.addNode(new ConsoleLog());
			graph.connect(text, "Sync", log, "Sync");
			graph.connect(text, "result", log, "text");
			StringWriter console = new StringWriter();
			// Console.Out is swapped for a StringWriter to capture ConsoleLog, and put back in
			// finally so a failing run does not leave later tests writing into this buffer.
			TextWriter previous = Console.Out;
			Console.SetOut(console);
			try
			{
				graph.startGraph("Sync");
			}
			finally
			{
				Console.SetOut(previous);
			}

			Assert.Equal("2", text.getValue("result"));
			Assert.Contains("2", console.ToString());
			StringMy name = new StringMy();
			// setValue on the Value anchor must be read back by getValue, as the value nodes below
			// return their value field through Value.
			name.setValue("Value", "set");
			Assert.Equal("set", name.getValue("Value"));
			GameObject prefab = new GameObject("prefab");
			Assert.Same(prefab, new Prefab { value = prefab }.getValue("Value"));
			Assert.Equal(true, new BoolMy { value = true }.getValue("Value"));
			Assert.Equal(new Vector3(1f, 2f, 3f), vector.getValue("Value"));
		}

		[Fact]
		public void KeyboardSignalsItsKeyWhileTheGraphRuns()
		{
			// The Keyboard has no Start before it; the test expects the running graph to poll it
			// on each update.
			Keyboard keyboard = graph.addNode(new Keyboard { Key = KeyCode.Space });
			Probe down = graph.After(keyboard, "OnKeyDown");
			Probe up = graph.After(keyboard, "OnKeyUp");
			graph.startGraph("Sync");

			// The key is held during one update and released in the next, with an engine tick
			// between them; OnKeyDown and OnKeyUp must each fire once.
			Input.SetKey(KeyCode.Space, true);
			graph.update(0.1f);
			Engine.Tick(0.1f);
			Input.SetKey(KeyCode.Space, false);
			graph.update(0.1f);

			Assert.Single(down.seen);
			Assert.Single(up.seen);
		}

		[Fact]
		public void ObjectNodesFindSetActiveDestroyAndSpawn()
		{
			GameObject door = new GameObject("door") { tag = "Door" };
			FindObjectWithName byName = graph.addNode(new FindObjectWithName { Name = "door" });
			Probe found = graph.After(byName, "On Found");
			SetActive hide = graph.addNode(new SetActive { Active = false });
			graph.connect(byName, "On Found", hide, "Sync");
			graph.connect(byName, "Object", hide, "Object");
			byName.SyncFrom("Sync");
			Assert.False(door.activeSelf);
			Assert.Single(found.seen);

			// No object is named window, so the On not Found output fires instead of On Found.
			FindObjectWithName missing = graph.addNode(new FindObjectWithName { Name = "window" });
			Probe notFound = graph.After(missing, "On not Found");
			missing.SyncFrom("Sync");
			Assert.Single(notFound.seen);

			FindObjectWithTag byTag = graph.addNode(new FindObjectWithTag { Tag = "Door" });
			DestroyObject destroy = graph.addNode(new DestroyObject { TimeToWait = 1f });
			graph.connect(byTag, "On Found", destroy, "Sync");
			graph.connect(byTag, "Object", destroy, "Object");
			door.SetActive(true);
			byTag.SyncFrom("Sync");
			Engine.Tick(0.5f);
			// The comparison with null uses Unity's object equality, which treats a destroyed
			// object as null: TimeToWait is 1, so at 0.5 the door still exists and at 0.5 + 0.6 =
			// 1.1 it is gone.
			Assert.True(door != null);
			Engine.Tick(0.6f);
			Assert.True(door == null);

			// Chest is registered for Resources.Load by name; SpawnObject must output a new
			// object, not the registered prefab itself.
			Resources.Register("Chest", new GameObject("Chest"));
			StringMy prefab = graph.addNode(new StringMy { value = "Chest" });
			SpawnObject spawn = graph.addNode(new SpawnObject());
			graph.connect(prefab, "Value", spawn, "Prefab");
			Probe spawned = graph.After(spawn, "OnSpawned");
			spawn.SyncFrom("Sync");
			GameObject copy = spawn.getValue("Object") as GameObject;
			Assert.Single(spawned.seen);
			Assert.NotNull(copy);
			Assert.NotSame(Resources.Load<GameObject>("Chest"), copy);
		}

		[Fact]
		public void SpriteNodesFadeAndSetTheColor()
		{
			GameObject sprite = new GameObject("sprite");
			SpriteRenderer renderer = sprite.AddComponent<SpriteRenderer>();
			Data target = graph.addNode(new Data { value = sprite });
			// Fade from white to fully transparent white over one second: alpha 0.5 after half a
			// second, 0 after the full second, with OnFinished fired once.
			Fade fade = graph.Started(new Fade { startColor = Color.white, endColor = new Color(1f, 1f, 1f, 0f), Time = 1f });
			graph.connect(target, "Value", fade, "SpriteRenderer");
			Probe faded = graph.After(fade, "OnFinished");
			graph.startGraph("Sync");
			graph.update(0.5f);
			Assert.Equal(0.5f, renderer.color.a, 3);
			graph.update(0.5f);
			Assert.Equal(0f, renderer.color.a, 3);
			Assert.Single(faded.seen);

			SetColor set = graph.addNode(new SetColor { color = Color.red });
			graph.connect(target, "Value", set, "SpriteRenderer");
			set.SyncFrom("Sync");
			Assert.Equal(Color.red, renderer.color);

			// With a target that has no SpriteRenderer, the Fade must finish at once: OnFinished
			// fires again and the node is not left running.
			target.value = new GameObject("no renderer");
			fade.SyncFrom("Sync");
			Assert.Equal(2, faded.seen.Count);
			Assert.False(fade.isRunning);
		}
	}
}
