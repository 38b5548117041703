// Stands in for OpenIAB's (OnePF) Purchase and SkuDetails: plain data a test fills in.
using SimpleJSON;

namespace OnePF
{
	public class Purchase
	{
		public string Sku { get; set; }
		public string Token { get; set; }
		public string Signature { get; set; }
		public string OriginalJson { get; set; }
		public string Receipt { get; set; }
		public string DeveloperPayload { get; set; }

		// JSON text of the purchase (keys are the property names).
		public string Serialize()
		{
			JSONClass j = new JSONClass();
			j.Add("Sku", Sku);
			j.Add("Token", Token);
			j.Add("Signature", Signature);
			j.Add("OriginalJson", OriginalJson);
			j.Add("Receipt", Receipt);
			j.Add("DeveloperPayload", DeveloperPayload);
			return j.ToString();
		}

		public override string ToString()
		{
			return Serialize();
		}
	}

	public class SkuDetails
	{
		public string Sku { get; set; }
		public string PriceValue { get; set; }
		public string CurrencyCode { get; set; }
	}
}
