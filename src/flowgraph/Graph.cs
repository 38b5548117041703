/*
 * Holds nodes and their links and drives them: startGraph runs each node's init only on the first
 * start, then OnStarted on all nodes, then fires the Start nodes whose SyncName matches. update
 * ticks the running nodes while the graph runs, and Stop force-ends them all.
 */
using System;
using System.Collections.Generic;

namespace flowgraph
{
	[Serializable]
	public class Graph
	{
		public string name;
		public List<Node> nodes = new List<Node>();
		public Node parentNode;
		public bool isRunning;

		bool initialized;

		public Graph(string name = "Graph")
		{
			this.name = name;
		}

		public T addNode<T>(T node) where T : Node
		{
			node.graph = this;
			nodes.Add(node);
			return node;
		}

		public void connect(Node from, string outputName, Node to, string inputName)
		{
			NodeOutput output = from.getOutputByTitle(outputName);
			NodeInput input = to.getInput(inputName);
			// Links are stored on both sides; an unknown output or input name leaves a null here
			// and throws a NullReferenceException.
			output.connections.Add(input);
			input.connections.Add(output);
		}

		public void startGraph(string inputName)
		{
			if (!initialized)
			{
				initialized = true;
				// Loops go over a copy, so a called node may add nodes to the list without
				// breaking the iteration.
				foreach (Node node in nodes.ToArray())
					node.init();
			}

			isRunning = true;

			foreach (Node node in nodes.ToArray())
				node.OnStarted();

			foreach (Node node in nodes.ToArray())
			{
				nodes.common.Start start = node as nodes.common.Start;
				if (start != null && start.SyncName == inputName)
					start.Sync();
			}
		}

		public void Stop()
		{
			foreach (Node node in nodes.ToArray())
			{
				node.forceEnd();
				node.isRunning = false;
			}

			isRunning = false;
		}

		public void update(float dt)
		{
			if (!isRunning)
				return;

			foreach (Node node in nodes.ToArray())
			{
				if (node.isRunning)
					node.update(dt);
			}
		}

		public void sendEvent(string eventName)
		{
			foreach (Node node in nodes.ToArray())
			{
				if (node.acceptsEvents)
					node.sendEvent(eventName);
			}
		}
	}
}
