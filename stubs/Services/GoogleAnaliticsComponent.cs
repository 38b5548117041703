// Stands in for the game's Google Analytics service (GoogleAnaliticsComponent) and the GA
// helper: nothing is sent anywhere; both keep what they are told, in order.
using System.Collections.Generic;

public class GoogleAnaliticsComponent
{
	private static GoogleAnaliticsComponent instance;

	public static GoogleAnaliticsComponent Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GoogleAnaliticsComponent();
			}
			return instance;
		}
	}

	// "category|action|label|value"
	public readonly List<string> Events = new List<string>();

	public readonly List<string> Screens = new List<string>();

	// "transactionId|affiliation|revenue|tax|shipping"
	public readonly List<string> Transactions = new List<string>();

	public void LogEvent(string category, string action, string label, long value = 0)
	{
		Events.Add(category + "|" + action + "|" + label + "|" + value);
	}

	public void LogScreen(string screen)
	{
		Screens.Add(screen);
	}

	public void LogTransaction(string transactionId, string affiliation, float revenue, float tax, float shipping)
	{
		Transactions.Add(string.Join("|", transactionId, affiliation,
			revenue.ToString(System.Globalization.CultureInfo.InvariantCulture),
			tax.ToString(System.Globalization.CultureInfo.InvariantCulture),
			shipping.ToString(System.Globalization.CultureInfo.InvariantCulture)));
	}
}

public static class GA
{
	// "FirstPurchaseForGemsAndAfterGemsPurchase|itemId|value"
	public static readonly List<string> Events = new List<string>();

	public static void FirstPurchaseForGemsAndAfterGemsPurchase(string itemId, int value)
	{
		Events.Add("FirstPurchaseForGemsAndAfterGemsPurchase|" + itemId + "|" + value);
	}
}
