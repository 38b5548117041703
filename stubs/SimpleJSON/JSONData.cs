// Stands in for SimpleJSON's JSONData: a JSON value (string, number, bool or null).
using System;
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONData : JSONNode
	{
		internal enum Kind
		{
			String,
			Number,
			Bool,
			Null
		}

		private string text;
		private Kind kind;

		public JSONData(string aData)
		{
			text = aData ?? "";
			kind = Kind.String;
		}

		public JSONData(int aData)
		{
			SetNumber(aData.ToString(CultureInfo.InvariantCulture));
		}

		public JSONData(long aData)
		{
			SetNumber(aData.ToString(CultureInfo.InvariantCulture));
		}

		public JSONData(float aData)
		{
			SetNumber(aData.ToString("R", CultureInfo.InvariantCulture));
		}

		public JSONData(double aData)
		{
			SetNumber(aData.ToString("R", CultureInfo.InvariantCulture));
		}

		public JSONData(bool aData)
		{
			SetBool(aData);
		}

		private JSONData(string aText, Kind aKind)
		{
			text = aText;
			kind = aKind;
		}

		internal static JSONData Null()
		{
			return new JSONData("", Kind.Null);
		}

		// A number as written in JSON text (already checked by the parser).
		internal static JSONData RawNumber(string raw)
		{
			return new JSONData(raw, Kind.Number);
		}

		internal override bool IsNullLike
		{
			get { return kind == Kind.Null; }
		}

		public override string Value
		{
			get { return text; }
			set
			{
				text = value ?? "";
				kind = Kind.String;
			}
		}

		internal override void SetNumber(string s)
		{
			double d;
			if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) && double.IsFinite(d))
			{
				text = s;
				kind = Kind.Number;
			}
			else
			{
				// NaN and infinities have no JSON number form: kept as text
				text = s;
				kind = Kind.String;
			}
		}

		internal override void SetBool(bool b)
		{
			text = b ? "true" : "false";
			kind = Kind.Bool;
		}

		internal override string Describe()
		{
			return kind.ToString().ToLowerInvariant();
		}

		/// <summary>
		/// Numbers, bools and null are written bare here, while SimpleJSON's JSONData holds only a
		/// string and writes every value quoted.
		/// </summary>
		internal override void Write(Utf8JsonWriter writer)
		{
			switch (kind)
			{
				case Kind.Number:
					writer.WriteRawValue(text);
					break;
				case Kind.Bool:
					writer.WriteBooleanValue(text == "true");
					break;
				case Kind.Null:
					writer.WriteNullValue();
					break;
				default:
					writer.WriteStringValue(text);
					break;
			}
		}
	}
}
