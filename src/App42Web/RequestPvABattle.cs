using SimpleJSON;

namespace Saga.App42Web
{
	// A battle of the player against another player's army run by the AI.
	public class RequestPvABattle : SagaRequest
	{
		protected string playerId;

		public BattleInfo Result;

		/// <summary>
		/// Starts the request immediately. finished is attached before start so no completion is
		/// missed.
		/// </summary>
		public static RequestPvABattle New(string pid, RequestFinishedDelegate finished)
		{
			RequestPvABattle ret = new RequestPvABattle();
			ret.playerId = pid;
			ret.OnRequestFinished += finished;
			ret.start();
			return ret;
		}

		public override void send()
		{
			JSONClass args = new JSONClass();
			// The player id is sent under "pid", the key this server code reads.
			args.Add("pid", playerId);
			RunJavaCode("requestPvABattle", args, this);
		}

		public override void receive()
		{
			Result = deserializeCodeResult<BattleInfo>();
		}
	}
}
