// Stands in for SimpleJSON's JSONClass: a JSON object whose keys keep their order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONClass : JSONNode, IEnumerable<KeyValuePair<string, JSONNode>>
	{
		private readonly List<string> keys = new List<string>();
		private readonly Dictionary<string, JSONNode> items = new Dictionary<string, JSONNode>();

		public JSONClass()
		{
		}

		// A missing key reads as a node that equals null (Value "", AsInt 0...).
		public override JSONNode this[string aKey]
		{
			get
			{
				JSONNode n;
				if (aKey != null && items.TryGetValue(aKey, out n))
				{
					return n;
				}
				return Missing;
			}
			set { Add(aKey, value); }
		}

		// The value at a position in key order.
		public override JSONNode this[int aIndex]
		{
			get
			{
				if (aIndex < 0 || aIndex >= keys.Count)
				{
					return Missing;
				}
				return items[keys[aIndex]];
			}
			set
			{
				if (aIndex < 0 || aIndex >= keys.Count)
				{
					throw new ArgumentOutOfRangeException("aIndex");
				}
				items[keys[aIndex]] = Own(value);
			}
		}

		public override int Count
		{
			get { return keys.Count; }
		}

		public IEnumerable<string> Keys
		{
			get { return keys.AsReadOnly(); }
		}

		public override IEnumerable<JSONNode> Children
		{
			get
			{
				foreach (string k in keys)
				{
					yield return items[k];
				}
			}
		}

		// Adds the key at the end, or replaces the value of a key already there.
		public override void Add(string aKey, JSONNode aItem)
		{
			if (aKey == null)
			{
				throw new ArgumentNullException("aKey");
			}
			if (!items.ContainsKey(aKey))
			{
				keys.Add(aKey);
			}
			items[aKey] = Own(aItem);
		}

		public bool ContainsKey(string aKey)
		{
			return aKey != null && items.ContainsKey(aKey);
		}

		public IEnumerator<KeyValuePair<string, JSONNode>> GetEnumerator()
		{
			foreach (string k in keys)
			{
				yield return new KeyValuePair<string, JSONNode>(k, items[k]);
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		// null, a missing node or a JSON null are stored as a JSON null
		internal static JSONNode Own(JSONNode n)
		{
			if (n is null || n.IsNullLike)
			{
				return JSONData.Null();
			}
			return n;
		}

		internal override string Describe()
		{
			return "object";
		}

		internal override void Write(Utf8JsonWriter writer)
		{
			writer.WriteStartObject();
			foreach (string k in keys)
			{
				writer.WritePropertyName(k);
				items[k].Write(writer);
			}
			writer.WriteEndObject();
		}
	}
}
