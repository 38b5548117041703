// Stands in for OpenIAB's (OnePF) init options, their enums (only the members the game uses)
// and the store name constants (the stand-in's own names).
using System.Collections.Generic;

namespace OnePF
{
	public enum OptionsVerifyMode
	{
		VERIFY_SKIP
	}

	public enum SearchStrategy
	{
		INSTALLER_THEN_BEST_FIT
	}

	public class Options
	{
		public string[] availableStoreNames;
		public bool checkInventory;
		public int checkInventoryTimeoutMs;
		public int discoveryTimeoutMs;
		public string[] prefferedStoreNames;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
		public OptionsVerifyMode verifyMode;

		public Options()
		{
		}
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "google";
		public const string STORE_AMAZON = "amazon";
		public const string STORE_SAMSUNG = "samsung";
	}

	public static class OpenIAB_iOS
	{
		public const string STORE = "ios";
	}
}
