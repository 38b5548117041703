namespace Saga.Common
{
	public enum RewardItemType { Currency, Unit }
}
