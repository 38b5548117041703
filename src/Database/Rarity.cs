/*
 * Rarity grades in declaration order, from Common (0) to Legendary (4).
 */
namespace Saga.Common
{
	public enum Rarity
	{
		Common, Uncommon, Rare, Epic, Legendary
	}
}
