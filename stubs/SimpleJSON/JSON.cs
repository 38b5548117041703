// Stands in for SimpleJSON's static JSON class (JSON.Parse); reading and writing
// JSON text are handed to System.Text.Json.
using System;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		private static readonly JsonDocumentOptions ReadOptions = new JsonDocumentOptions
		{
			AllowTrailingCommas = true,
			CommentHandling = JsonCommentHandling.Skip
		};

		private static readonly JsonWriterOptions WriteOptions = new JsonWriterOptions
		{
			Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
		};

		// Parses JSON text into JSONClass / JSONArray / JSONData nodes.
		// Text that is not JSON throws System.Text.Json.JsonException.
		public static JSONNode Parse(string aJSON)
		{
			if (aJSON == null)
			{
				throw new ArgumentNullException("aJSON");
			}
			// System.Text.Json is stricter than SimpleJSON's own parser, which reads unquoted keys
			// and values as strings; such text throws here.
			using (JsonDocument doc = JsonDocument.Parse(aJSON, ReadOptions))
			{
				return FromElement(doc.RootElement);
			}
		}

		private static JSONNode FromElement(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					JSONClass obj = new JSONClass();
					foreach (JsonProperty p in e.EnumerateObject())
					{
						obj.Add(p.Name, FromElement(p.Value));
					}
					return obj;
				case JsonValueKind.Array:
					JSONArray arr = new JSONArray();
					foreach (JsonElement item in e.EnumerateArray())
					{
						arr.Add(FromElement(item));
					}
					return arr;
				case JsonValueKind.String:
					return new JSONData(e.GetString());
				case JsonValueKind.Number:
					return JSONData.RawNumber(e.GetRawText());
				case JsonValueKind.True:
					return new JSONData(true);
				case JsonValueKind.False:
					return new JSONData(false);
				default:
					return JSONData.Null();
			}
		}

		internal static string Write(JSONNode node)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				using (Utf8JsonWriter writer = new Utf8JsonWriter(ms, WriteOptions))
				{
					node.Write(writer);
				}
				return Encoding.UTF8.GetString(ms.ToArray());
			}
		}
	}
}
