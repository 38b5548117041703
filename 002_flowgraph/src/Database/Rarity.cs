namespace Saga.Common
{
	public enum Rarity {  }
}
