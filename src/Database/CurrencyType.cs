/*
 * The currency of a currency item, written as its number: Coins is 0 and Gems is 1.
 */
namespace Saga.Common
{
	public enum CurrencyType
	{
		Coins, Gems
	}
}
