/*
 * Base of flowgraph nodes: the constructor builds the title and the input and output anchors from
 * the class's attributes. Control passes along links by SyncVia, which calls on each linked node
 * the method named like the input. Data is pulled by getInputValue from the first linked output's
 * getValue. isRunning gates updates and events.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace flowgraph
{
	[Serializable]
	public class Node
	{
		protected string title;

		public Graph graph;
		public bool isRunning;
		public bool acceptsEvents;

		public List<NodeInput> inputs = new List<NodeInput>();
		public List<NodeOutput> outputs = new List<NodeOutput>();

		public Node()
		{
			Type type = GetType();
			FlowgraphNodeAttribute nodeAttribute = (FlowgraphNodeAttribute)Attribute.GetCustomAttribute(type, typeof(FlowgraphNodeAttribute));
			title = nodeAttribute != null ? nodeAttribute.name : type.Name;

			// With inherit set to true, anchors declared on base classes are added as well.
			foreach (FlowgraphInputAttribute inputAttribute in type.GetCustomAttributes(typeof(FlowgraphInputAttribute), true))
				inputs.Add(new NodeInput(this, inputAttribute.name, inputAttribute.type));

			foreach (FlowgraphOutputAttribute outputAttribute in type.GetCustomAttributes(typeof(FlowgraphOutputAttribute), true))
				outputs.Add(new NodeOutput(this, outputAttribute.name, outputAttribute.type));
		}

		public virtual string Title
		{
			get
			{
				return title;
			}
		}

		public virtual void init()
		{
		}

		public virtual void OnStarted()
		{
		}

		public virtual void start()
		{
			isRunning = true;
		}

		public virtual void end()
		{
			isRunning = false;
		}

		public virtual void forceEnd()
		{
			isRunning = false;
		}

		public virtual void update(float dt)
		{
		}

		public virtual float GetProgress()
		{
			return float.NegativeInfinity;
		}

		public NodeInput getInput(string inputName)
		{
			return inputs.Find(i => i.name == inputName);
		}

		public NodeOutput getOutputByTitle(string outputTitle)
		{
			return outputs.Find(o => o.name == outputTitle);
		}

		// Signals every input connected to the output.
		public void SyncVia(string outputName)
		{
			NodeOutput output = getOutputByTitle(outputName);
			if (output == null)
				return;

			// A copy of the list lets a called method change the links.
			foreach (NodeInput input in output.connections.ToArray())
				input.node.SyncFrom(input.name);
		}

		// Calls the method named like the signalled input.
		public virtual void SyncFrom(string func)
		{
			// Only a parameterless instance method, public or not, matches; an input with no such
			// method is ignored. For example, an input named "Sync" calls Sync().
			MethodInfo method = GetType().GetMethod(func, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null)
				method.Invoke(this, null);
		}

		public object getInputValue(string inputName, object defaultValue = null)
		{
			NodeInput input = getInput(inputName);
			// Only the first linked output is read; an unlinked input or a null value gives
			// defaultValue.
			if (input == null || input.connections.Count == 0)
				return defaultValue;

			NodeOutput output = input.connections[0];
			return output.node.getValue(output.name) ?? defaultValue;
		}

		public string getInputString(string inputName, string defaultValue = null)
		{
			object value = getInputValue(inputName, null);
			return value != null ? value.ToString() : defaultValue;
		}

		public virtual object getValue(string name)
		{
			NodeOutput output = getOutputByTitle(name);
			if (output != null)
				return output.Value;

			// A name that is not an output is read as an input, so the value passes through from
			// upstream.
			return getInputValue(name, null);
		}

		public virtual void setValue(string outputTitle, object value)
		{
			NodeOutput output = getOutputByTitle(outputTitle);
			if (output != null)
				output.Value = value;
		}

		// An event of the scene (OnEnable, OnDisable, OnQuit, OnPause, OnResume).
		public void sendEvent(string eventName)
		{
			// Events reach only running nodes, through the output named like the event; an Execute
			// node also passes them to its child graph whether or not it is running.
			if (isRunning)
				SyncVia(eventName);

			nodes.common.Execute execute = this as nodes.common.Execute;
			if (execute != null && execute.childGraph != null)
				execute.childGraph.sendEvent(eventName);
		}
	}
}
