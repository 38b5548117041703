namespace Saga.Database.Entities
{
	public class Player
	{
		public string Id { get; set; }
		public int Level { get; set; }
	}
}
