public class InventoryToogleEquipedItemsList
{
	public InventoryToogleEquipedItemsList() { }
}
