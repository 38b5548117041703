/*
 * Class attributes read by Node's constructor: the node attribute gives the title (the class name
 * when it is absent) and an optional colour. Each input or output attribute, which may repeat,
 * adds one named, typed anchor to every instance.
 */
using System;

namespace flowgraph
{
	[AttributeUsage(AttributeTargets.Class)]
	public class FlowgraphNodeAttribute : Attribute
	{
		public string name;
		public string color;

		public FlowgraphNodeAttribute(string name, string color = null)
		{
			this.name = name;
			this.color = color;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class FlowgraphInputAttribute : Attribute
	{
		public string name;
		public AnchorType type;

		public FlowgraphInputAttribute(string name, AnchorType type)
		{
			this.name = name;
			this.type = type;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class FlowgraphOutputAttribute : Attribute
	{
		public string name;
		public AnchorType type;

		public FlowgraphOutputAttribute(string name, AnchorType type)
		{
			this.name = name;
			this.type = type;
		}
	}
}
