// Stands in for OpenIAB's (OnePF) Inventory: the purchases and sku details a store reported.
using System.Collections.Generic;

namespace OnePF
{
	public class Inventory
	{
		private readonly List<Purchase> purchases = new List<Purchase>();
		private readonly Dictionary<string, SkuDetails> details = new Dictionary<string, SkuDetails>();

		public Inventory()
		{
		}

		public void AddPurchase(Purchase purchase)
		{
			purchases.Add(purchase);
		}

		// Keyed by details.Sku.
		public void AddSkuDetails(SkuDetails skuDetails)
		{
			details[skuDetails.Sku ?? ""] = skuDetails;
		}

		public List<Purchase> GetAllPurchases()
		{
			return new List<Purchase>(purchases);
		}

		public bool HasPurchase(string sku)
		{
			return purchases.Exists(p => p.Sku == sku);
		}

		public SkuDetails GetSkuDetails(string sku)
		{
			SkuDetails d;
			return details.TryGetValue(sku ?? "", out d) ? d : null;
		}

		internal bool RemovePurchase(Purchase purchase)
		{
			return purchases.Remove(purchase) || purchases.RemoveAll(p => p.Sku == purchase.Sku) > 0;
		}

		public override string ToString()
		{
			return "Inventory(" + purchases.Count + " purchases, " + details.Count + " sku details)";
		}
	}
}
