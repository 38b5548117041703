// Stands in for SimpleJSON's JSONNode (the base of the SimpleJSON tree types).
// Parsing and writing are handed to System.Text.Json (see JSON.cs).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SimpleJSON
{
	public abstract class JSONNode
	{
		// A node that "is not there": what a missing key or index reads as.
		// It equals null, its Value is "" and its As* readers give defaults.
		internal static readonly JSONNode Missing = new JSONMissing();

		internal JSONNode()
		{
		}

		// true for a missing key/index and for a JSON null literal
		internal virtual bool IsNullLike
		{
			get { return false; }
		}

		public virtual JSONNode this[string aKey]
		{
			get { return Missing; }
			set { throw new InvalidOperationException("JSON " + Describe() + " has no keys"); }
		}

		public virtual JSONNode this[int aIndex]
		{
			get { return Missing; }
			set { throw new InvalidOperationException("JSON " + Describe() + " has no indexes"); }
		}

		public virtual int Count
		{
			get { return 0; }
		}

		public virtual IEnumerable<JSONNode> Children
		{
			get { yield break; }
		}

		// Text of a value; for an object or array its JSON text; "" when missing.
		public virtual string Value
		{
			get { return ToString(); }
			set { throw new InvalidOperationException("cannot set the value of a JSON " + Describe()); }
		}

		public virtual void Add(string aKey, JSONNode aItem)
		{
			throw new InvalidOperationException("cannot add to a JSON " + Describe());
		}

		public virtual void Add(JSONNode aItem)
		{
			throw new InvalidOperationException("cannot add to a JSON " + Describe());
		}

		public JSONClass AsObject
		{
			get { return this as JSONClass; }
		}

		public JSONArray AsArray
		{
			get { return this as JSONArray; }
		}

		public virtual int AsInt
		{
			get
			{
				long v = AsLong;
				if (v > int.MaxValue || v < int.MinValue)
				{
					return 0;
				}
				return (int)v;
			}
		}

		public virtual long AsLong
		{
			get
			{
				string s = Value;
				long l;
				if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
				{
					return l;
				}
				double d;
				if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) && d >= long.MinValue && d <= long.MaxValue)
				{
					return (long)d;
				}
				return 0;
			}
		}

		public virtual double AsDouble
		{
			get
			{
				double d;
				if (double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
				{
					return d;
				}
				return 0.0;
			}
		}

		public virtual float AsFloat
		{
			get { return (float)AsDouble; }
		}

		// "true"/"false" (any case), else a number other than 0
		public virtual bool AsBool
		{
			get
			{
				string s = Value;
				bool b;
				if (bool.TryParse(s, out b))
				{
					return b;
				}
				double d;
				if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
				{
					return d != 0.0;
				}
				return false;
			}
		}

		internal virtual void SetNumber(string text)
		{
			throw new InvalidOperationException("cannot set a number on a JSON " + Describe());
		}

		internal virtual void SetBool(bool b)
		{
			throw new InvalidOperationException("cannot set a bool on a JSON " + Describe());
		}

		internal abstract string Describe();

		internal abstract void Write(System.Text.Json.Utf8JsonWriter writer);

		// Compact JSON text of this node.
		public override string ToString()
		{
			return JSON.Write(this);
		}

		public static JSONNode Parse(string aJSON)
		{
			return JSON.Parse(aJSON);
		}

		public static implicit operator JSONNode(string s)
		{
			if (s == null)
			{
				return JSONData.Null();
			}
			return new JSONData(s);
		}

		// null for a null reference, a missing node or a JSON null; else Value.
		public static implicit operator string(JSONNode d)
		{
			if (d == null)
			{
				return null;
			}
			return d.Value;
		}

		// A missing node and a JSON null equal null; a string or another value node
		// compares by Value text; objects and arrays compare by reference.
		public static bool operator ==(JSONNode a, object b)
		{
			bool aNull = a is null || a.IsNullLike;
			if (b is null)
			{
				return aNull;
			}
			JSONNode bn = b as JSONNode;
			if (bn is not null && bn.IsNullLike)
			{
				return aNull;
			}
			if (!aNull && a is JSONData && bn is JSONData)
			{
				return a.Value == bn.Value;
			}
			string bs = b as string;
			if (bs != null)
			{
				return !aNull && a.Value == bs;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(JSONNode a, object b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return this == obj;
		}

		// consistent with Equals: null-like nodes 0, values by Value text, others by identity
		public override int GetHashCode()
		{
			if (IsNullLike)
			{
				return 0;
			}
			if (this is JSONData)
			{
				return Value.GetHashCode();
			}
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}
	}

	// What a missing key or index reads as (see JSONNode.Missing).
	internal sealed class JSONMissing : JSONNode
	{
		internal override bool IsNullLike
		{
			get { return true; }
		}

		public override string Value
		{
			get { return ""; }
			set { throw new InvalidOperationException("cannot set the value of a missing JSON node"); }
		}

		internal override string Describe()
		{
			return "missing node";
		}

		internal override void Write(System.Text.Json.Utf8JsonWriter writer)
		{
			writer.WriteNullValue();
		}

		public override string ToString()
		{
			return "";
		}
	}
}
