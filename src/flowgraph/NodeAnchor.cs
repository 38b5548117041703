/*
 * The two ends of a link: an output holds the value its node sets and the inputs it feeds, and an
 * input holds the outputs that feed it.
 */
using System.Collections.Generic;

namespace flowgraph
{
	public class NodeOutput
	{
		public Node node;
		public string name;
		public AnchorType anchorType;
		public object Value;
		public List<NodeInput> connections = new List<NodeInput>();

		public NodeOutput(Node node, string name, AnchorType anchorType)
		{
			this.node = node;
			this.name = name;
			this.anchorType = anchorType;
		}
	}

	public class NodeInput
	{
		public Node node;
		public string name;
		public AnchorType declaredType;
		public List<NodeOutput> connections = new List<NodeOutput>();

		public NodeInput(Node node, string name, AnchorType declaredType)
		{
			this.node = node;
			this.name = name;
			this.declaredType = declaredType;
		}

		// An input declared Other takes the type of the output connected to it.
		public AnchorType anchorType
		{
			get
			{
				// For example, an Other input linked to a Float output reports Float; while
				// unlinked it reports Other.
				if (declaredType == AnchorType.Other && connections.Count > 0)
					return connections[0].anchorType;
				return declaredType;
			}
		}
	}
}
