// Stands in for OpenIAB's OpenIABEventManager: the static events through which billing answers.
// The OnePF.OpenIAB stand-in raises them synchronously.
using System;
using OnePF;
using UnityEngine;

/// <summary>
/// Unlike OpenIAB, where the native billing plugin calls this component through Unity messages,
/// these events fire only when the internal Raise methods below are called.
/// </summary>
public class OpenIABEventManager : MonoBehaviour
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<Inventory> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<Purchase> purchaseSucceededEvent;
	public static event Action<int, string> purchaseFailedEvent;
	public static event Action<Purchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;
	public static event Action<string> transactionRestoredEvent;
	public static event Action restoreSucceededEvent;
	public static event Action<string> restoreFailedEvent;

	internal static void RaiseBillingSupported()
	{
		billingSupportedEvent?.Invoke();
	}

	internal static void RaiseBillingNotSupported(string error)
	{
		billingNotSupportedEvent?.Invoke(error);
	}

	internal static void RaiseQueryInventorySucceeded(Inventory inventory)
	{
		queryInventorySucceededEvent?.Invoke(inventory);
	}

	internal static void RaiseQueryInventoryFailed(string error)
	{
		queryInventoryFailedEvent?.Invoke(error);
	}

	internal static void RaisePurchaseSucceeded(Purchase purchase)
	{
		purchaseSucceededEvent?.Invoke(purchase);
	}

	internal static void RaisePurchaseFailed(int errorCode, string error)
	{
		purchaseFailedEvent?.Invoke(errorCode, error);
	}

	internal static void RaiseConsumeSucceeded(Purchase purchase)
	{
		consumePurchaseSucceededEvent?.Invoke(purchase);
	}

	internal static void RaiseConsumeFailed(string error)
	{
		consumePurchaseFailedEvent?.Invoke(error);
	}

	internal static void RaiseTransactionRestored(string sku)
	{
		transactionRestoredEvent?.Invoke(sku);
	}

	internal static void RaiseRestoreSucceeded()
	{
		restoreSucceededEvent?.Invoke();
	}

	internal static void RaiseRestoreFailed(string error)
	{
		restoreFailedEvent?.Invoke(error);
	}
}
