namespace Saga.Common
{
	public enum CurrencyType { Gems }
}
