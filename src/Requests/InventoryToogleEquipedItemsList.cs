/*
 * Declares InventoryToogleEquipedItemsList as a DbTable of plain DbBase rows, adding nothing.
 */
using Saga.Database;

public class InventoryToogleEquipedItemsList : DbTable<DbBase>
{
}
