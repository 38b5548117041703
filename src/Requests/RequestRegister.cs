/*
 * Holds the registration answer: player id, user id and name, read from pid, uid and name.
 */
using System.ComponentModel;
using Saga.Database;

public class RequestRegister : SagaRequest
{
	[TypeConverter(typeof(JSONClassConverter<RegisterResult>))]
	public class RegisterResult : DbBase
	{
		[Db("pid")]
		public string PlayerId { get; set; }

		[Db("uid")]
		public string UserId { get; set; }

		[Db("name")]
		public string UserName { get; set; }
	}
}
