// Stands in for OpenIAB's (OnePF) OpenIAB billing API. There is no store: it answers unpaid
// (billing not supported, purchases fail, no inventory) through OpenIABEventManager's events,
// raised synchronously. Only a test's own call may make it report otherwise, by setting the
// Test_ hooks below.
namespace OnePF
{
	public static class OpenIAB
	{
		// Error code that purchaseFailedEvent reports when there is nothing to buy with.
		public const int BillingUnavailable = 3;

		// Test hook: when true, init raises billingSupportedEvent.
		public static bool Test_BillingSupported { get; set; }

		// Test hook: the next purchaseProduct succeeds with this purchase (used once, then null).
		// Its Sku is filled in from the call when empty; it is added to Test_Inventory if set.
		public static Purchase Test_NextPurchase { get; set; }

		// Test hook: when set, queryInventory / restoreTransactions / consumeProduct succeed on it.
		public static Inventory Test_Inventory { get; set; }

		// Puts the hooks back to their defaults.
		public static void Test_Reset()
		{
			Test_BillingSupported = false;
			Test_NextPurchase = null;
			Test_Inventory = null;
		}

		public static void init(Options options)
		{
			if (Test_BillingSupported)
			{
				OpenIABEventManager.RaiseBillingSupported();
			}
			else
			{
				OpenIABEventManager.RaiseBillingNotSupported("billing not supported: no store on this platform");
			}
		}

		public static void unbindService()
		{
		}

		public static void enableDebugLogging(bool enabled)
		{
		}

		public static void samsungForcedMode(bool forced)
		{
		}

		public static void samsungIapMode(int mode)
		{
		}

		public static void mapSku(string sku, string storeName, string storeSku)
		{
		}

		public static void purchaseProduct(string sku, string developerPayload)
		{
			Purchase p = Test_NextPurchase;
			if (p == null)
			{
				OpenIABEventManager.RaisePurchaseFailed(BillingUnavailable, "purchase of " + sku + " failed: billing unavailable");
				return;
			}
			Test_NextPurchase = null;
			if (string.IsNullOrEmpty(p.Sku))
			{
				p.Sku = sku;
			}
			if (p.DeveloperPayload == null)
			{
				p.DeveloperPayload = developerPayload;
			}
			if (Test_Inventory != null)
			{
				Test_Inventory.AddPurchase(p);
			}
			OpenIABEventManager.RaisePurchaseSucceeded(p);
		}

		public static void queryInventory(string[] skus)
		{
			if (Test_Inventory == null)
			{
				OpenIABEventManager.RaiseQueryInventoryFailed("query inventory failed: billing unavailable");
				return;
			}
			OpenIABEventManager.RaiseQueryInventorySucceeded(Test_Inventory);
		}

		// A consumed purchase leaves Test_Inventory.
		public static void consumeProduct(Purchase purchase)
		{
			if (Test_Inventory == null || purchase == null || !Test_Inventory.RemovePurchase(purchase))
			{
				OpenIABEventManager.RaiseConsumeFailed("consume failed: " + (purchase == null ? "no purchase" : purchase.Sku + " is not owned"));
				return;
			}
			OpenIABEventManager.RaiseConsumeSucceeded(purchase);
		}

		// Raises transactionRestoredEvent (sku) for each purchase in Test_Inventory, then restoreSucceededEvent.
		public static void restoreTransactions()
		{
			if (Test_Inventory == null)
			{
				OpenIABEventManager.RaiseRestoreFailed("restore failed: billing unavailable");
				return;
			}
			foreach (Purchase p in Test_Inventory.GetAllPurchases())
			{
				OpenIABEventManager.RaiseTransactionRestored(p.Sku);
			}
			OpenIABEventManager.RaiseRestoreSucceeded();
		}
	}
}
