/*
 * Holds the purchase check answer: whether it is valid, how many gems it adds, and a unit.
 */
using System.ComponentModel;
using Saga.Database;

public class RequestValidatePurchase : SagaRequest
{
	[TypeConverter(typeof(JSONClassConverter<Data>))]
	public class Data : DbBase
	{
		[Db("valid")]
		public bool Valid { get; set; }

		[Db("gems")]
		public int additionalGems { get; set; }

		[Db("unit")]
		public UnitInfo unit { get; set; }
	}
}
