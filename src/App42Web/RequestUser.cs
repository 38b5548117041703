/*
 * Looks up a user by name: send passes the name under "uname" to requestUser, and receive reads
 * the reply into the nested User entity.
 */
using System.ComponentModel;
using SimpleJSON;
using Saga.Database;

namespace Saga.App42Web
{
	// The user of a user name.
	public class RequestUser : SagaRequest
	{
		protected string userName;

		public User Result;

		public static RequestUser New(string name, RequestFinishedDelegate finished)
		{
			RequestUser ret = new RequestUser();
			ret.userName = name;
			ret.OnRequestFinished += finished;
			ret.start();
			return ret;
		}

		public override void send()
		{
			JSONClass args = new JSONClass();
			args.Add("uname", userName);
			RunJavaCode("requestUser", args, this);
		}

		public override void receive()
		{
			Result = deserializeCodeResult<User>();
		}

		/// <summary>
		/// JSONClassConverter builds User from a reply object, reading only its "uid" and "uname"
		/// keys; any other key in the reply is ignored.
		/// </summary>
		[TypeConverter(typeof(JSONClassConverter<User>))]
		public class User : DbBase
		{
			[Db("uid")]
			public string userId { get; set; }

			[Db("uname")]
			public string userName { get; set; }
		}
	}
}
