/*
 * Asks the server for a battle between two players and keeps the reply as a BattleInfo in Result.
 * New stores both ids and adds the callback before calling start, so it is in place however soon
 * the request finishes.
 */
using SimpleJSON;

namespace Saga.App42Web
{
	// A battle of one player (the invader) against another.
	public class RequestPvPBattle : SagaRequest
	{
		protected string invaderPlayerId;
		protected string targetPlayerId;

		public BattleInfo Result;

		public static RequestPvPBattle New(string invaderPid, string targetPid, RequestFinishedDelegate finished)
		{
			RequestPvPBattle ret = new RequestPvPBattle();
			ret.invaderPlayerId = invaderPid;
			ret.targetPlayerId = targetPid;
			ret.OnRequestFinished += finished;
			ret.start();
			return ret;
		}

		public override void send()
		{
			JSONClass args = new JSONClass();
			// The invader goes under "pid", the key single-player requests use for the player, and
			// the target goes under "tpid".
			args.Add("pid", invaderPlayerId);
			args.Add("tpid", targetPlayerId);
			RunJavaCode("requestPvPBattle", args, this);
		}

		public override void receive()
		{
			Result = deserializeCodeResult<BattleInfo>();
		}
	}
}
