namespace Saga.Common
{
	// A unit's place in its side's formation, in order.
	public enum Slots { Invalid = -1, Slot1, Slot2, Slot3, Slot4, Slot5 }
}
