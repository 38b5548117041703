/*
 * Branches on a comparison of inputs A and B. Sync picks an overload based on the anchor type of
 * input A, compares the two values with the configured operation, and fires OnTrue or Else.
 */
using System;
using UnityEngine;

namespace flowgraph.nodes.logic
{
	[System.Serializable]
	[FlowgraphNode("IfElse")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphInput("A", AnchorType.Other)]
	[FlowgraphInput("B", AnchorType.Other)]
	[FlowgraphOutput("OnTrue", AnchorType.Event)]
	[FlowgraphOutput("Else", AnchorType.Event)]
	public class IfElse:Node {

		public enum Operation
		{
			Lower,
			LowerOrEqual,
			Equal,
			GreaterOrEqual,
			Greater,
			/// <summary>
			/// Not means inequality, not logical negation.
			/// </summary>
			Not
		};

		public Operation operation = Operation.Equal;

		public bool getResult(int a, int b, Operation op)
		{
			
			bool result = false;

			switch (operation)
			{
			case IfElse.Operation.Lower:
				result = a < b;
				break;
			case IfElse.Operation.LowerOrEqual:
				result = a <= b;
				break;
			case IfElse.Operation.Equal:
				result = a == b;
				break;
			case IfElse.Operation.GreaterOrEqual:
				result = a >= b;
				break;
			case IfElse.Operation.Greater:
				result = a > b;
				break;
			case IfElse.Operation.Not:
				result = a != b;
				break;

			}

			return result;
		}

		public bool getResult(float a, float b, Operation op)
		{

			bool result = false;

			switch (operation)
			{
			case IfElse.Operation.Lower:
				result = a < b;
				break;
			case IfElse.Operation.LowerOrEqual:
				result = a <= b;
				break;
			case IfElse.Operation.Equal:
				result = a == b;
				break;
			case IfElse.Operation.GreaterOrEqual:
				result = a >= b;
				break;
			case IfElse.Operation.Greater:
				result = a > b;
				break;
			case IfElse.Operation.Not:
				result = a != b;
				break;

			}

			return result;
		}

		/// <summary>
		/// Only Equal and Not are handled here; any ordering operation gives false, so Lower on two
		/// strings takes Else.
		/// </summary>
		public bool getResult(string a, string b, Operation op)
		{
			
			bool result = false;

			switch (operation)
			{
			case IfElse.Operation.Equal:
				result = a == b;
				break;
			case IfElse.Operation.Not:
				result = a != b;
				break;
			}

			return result;
		}

		/// <summary>
		/// object.Equals handles nulls: two null inputs compare equal, and one null input compares
		/// unequal.
		/// </summary>
		public bool getResult(object a, object b, Operation op)
		{
			
			bool result = false;

			switch (operation)
			{
			case IfElse.Operation.Equal:
				result = object.Equals(a, b);
				break;
			case IfElse.Operation.Not:
				result = !object.Equals(a, b);
				break;
			}

			return result;
		}

		public bool getResult(bool a, bool b, Operation op)
		{
			
			bool result = false;

			switch (operation)
			{
			case IfElse.Operation.Equal:
				result = a == b;
				break;
			case IfElse.Operation.Not:
				result = a != b;
				break;
			}

			return result;
		}

		/// <summary>
		/// A and B read their inputs again on every access, with null as the fallback.
		/// </summary>
		public object A{
			get{
				return getInputValue ("A", null);
			}
		}

		public object B{
			get{
				return getInputValue ("B", null);
			}
		}

		public void Sync(){

			bool ok = false;

			// The branch is chosen by A's anchor type, and B is cast the same way, so B must hold
			// a value compatible with A.
			switch (getInput ("A").anchorType) {
			case AnchorType.Other:
			case AnchorType.Array:
				ok = getResult (A, B, operation);
				break;
			case AnchorType.Float:
			case AnchorType.Integer:
				// Integers and floats both become float, so 3 and 3.0 count as Equal.
				ok = getResult (Convert.ToSingle (A), Convert.ToSingle (B), operation);
				break;
			case AnchorType.String:
				ok = getResult ((string)A, (string)B, operation);
				break;
			case AnchorType.Bool:
				ok = getResult ((bool)A, (bool)B, operation);
				break;
			}

			// Any anchor type not listed above leaves ok false, so flow takes Else.
			if (ok) {
				this.SyncVia ("OnTrue");
			} else {
				this.SyncVia ("Else");
			}

		}
	}

}
