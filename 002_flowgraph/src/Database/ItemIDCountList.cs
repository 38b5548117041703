using Saga.Database;

public class ItemIDCountList : DbTable<ItemIDCount>
{
	public ItemIDCountList() { }
}
