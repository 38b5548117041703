/*
 * Reads text values and falls back to a given default when the text cannot be parsed.
 */
using System.Globalization;

namespace Saga.Utils
{
	public static class Convert
	{
		public static bool toBool(string value, bool defaultValue)
		{
			// bool.TryParse accepts only true or false in any case, so "1" and "0" are checked
			// first.
			if(value == "1")
			{
				return true;
			}
			if(value == "0")
			{
				return false;
			}
			bool result;
			return bool.TryParse(value, out result) ? result : defaultValue;
		}

		public static float toFloat(string value, float defaultValue)
		{
			float result;
			// The invariant culture makes "1.5" parse the same way under every locale.
			return float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}
	}
}
