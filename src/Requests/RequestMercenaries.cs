/*
 * Holds the mercenaries answer: a MercenaryInfoList from "mercs", which the constructor creates
 * empty until it is filled, and the "timeLeft" count.
 */
using System.ComponentModel;
using Saga.Database;

public class RequestMercenaries : SagaRequest
{
	[TypeConverter(typeof(JSONClassConverter<RequestMercenariesResult>))]
	public class RequestMercenariesResult : DbBase
	{
		public RequestMercenariesResult()
		{
			mercenaries = new MercenaryInfoList();
		}

		[Db("mercs")]
		public MercenaryInfoList mercenaries { get; set; }

		// milliseconds to the next change of the offer
		[Db("timeLeft")]
		public long timeLeft { get; set; }
	}
}
