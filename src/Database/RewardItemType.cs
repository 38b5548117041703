/*
 * The kind of reward; Utils uses its lowercase name to pick icon sets.
 */
namespace Saga.Common
{
	public enum RewardItemType
	{
		Item, Currency, Unit
	}
}
