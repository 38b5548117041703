namespace Saga.Common
{
	public enum Slots { Invalid }
}
