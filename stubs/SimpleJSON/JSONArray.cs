// Stands in for SimpleJSON's JSONArray: a JSON array.
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONArray : JSONNode, IEnumerable<JSONNode>
	{
		private readonly List<JSONNode> list = new List<JSONNode>();

		public JSONArray()
		{
		}

		// An index out of range reads as a node that equals null.
		public override JSONNode this[int aIndex]
		{
			get
			{
				if (aIndex < 0 || aIndex >= list.Count)
				{
					return Missing;
				}
				return list[aIndex];
			}
			set
			{
				// an index out of range appends
				if (aIndex < 0 || aIndex >= list.Count)
				{
					list.Add(JSONClass.Own(value));
				}
				else
				{
					list[aIndex] = JSONClass.Own(value);
				}
			}
		}

		public override int Count
		{
			get { return list.Count; }
		}

		public override IEnumerable<JSONNode> Children
		{
			get { return list.AsReadOnly(); }
		}

		public override void Add(JSONNode aItem)
		{
			list.Add(JSONClass.Own(aItem));
		}

		// An array has no keys: the item is appended.
		public override void Add(string aKey, JSONNode aItem)
		{
			Add(aItem);
		}

		public IEnumerator<JSONNode> GetEnumerator()
		{
			return list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		internal override string Describe()
		{
			return "array";
		}

		internal override void Write(Utf8JsonWriter writer)
		{
			writer.WriteStartArray();
			foreach (JSONNode n in list)
			{
				n.Write(writer);
			}
			writer.WriteEndArray();
		}
	}
}
