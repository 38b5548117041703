/*
 * Asks the server for the Player of a user id: New stores the id, adds the finished callback and
 * calls start; send passes the id under "uid" to requestPlayerInfoByUserId, and receive
 * deserializes the reply into Result.
 */
using SimpleJSON;
using Saga.Database.Entities;

namespace Saga.App42Web
{
	// The player of a user.
	public class RequestPlayerInfoByUserId : SagaRequest
	{
		protected string userId;

		public Player Result;

		public static RequestPlayerInfoByUserId New(string uid, RequestFinishedDelegate finished)
		{
			RequestPlayerInfoByUserId ret = new RequestPlayerInfoByUserId();
			ret.userId = uid;
			ret.OnRequestFinished += finished;
			ret.start();
			return ret;
		}

		public override void send()
		{
			JSONClass args = new JSONClass();
			args.Add("uid", userId);
			RunJavaCode("requestPlayerInfoByUserId", args, this);
		}

		public override void receive()
		{
			Result = deserializeCodeResult<Player>();
		}
	}
}
