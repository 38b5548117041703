/*
 * Holds the status bar answer, whose single infStamina field says whether stamina is infinite.
 */
using System.ComponentModel;
using Saga.Database;

public class RequestStatusBarInfo : SagaRequest
{
	[TypeConverter(typeof(JSONClassConverter<RequestStatusBarInfoResult>))]
	public class RequestStatusBarInfoResult : DbBase
	{
		[Db("infStamina")]
		public bool HasInfiniteStamina { get; set; }
	}
}
