/*
 * Asks the server for the monsters of one wave, identified by player, quest, encounter, floor and
 * wave index, and keeps the reply as a WaveInfo in Result. New sets every field before calling
 * start.
 */
using SimpleJSON;

namespace Saga.App42Web
{
	// The monsters of a wave of an encounter of a quest.
	public class RequestWave : SagaRequest
	{
		protected string playerId;
		protected string questId;
		protected string encounterId;
		protected int floorIndex;
		protected int waveIndex;

		public WaveInfo Result;

		public static RequestWave New(string pid, string qid, string eid, int floor, int wave, RequestFinishedDelegate finished)
		{
			RequestWave ret = new RequestWave();
			ret.playerId = pid;
			ret.questId = qid;
			ret.encounterId = eid;
			ret.floorIndex = floor;
			ret.waveIndex = wave;
			ret.OnRequestFinished += finished;
			ret.start();
			return ret;
		}

		public override void send()
		{
			JSONClass args = new JSONClass();
			args.Add("pid", playerId);
			args.Add("qid", questId);
			// The encounter id is sent under "dqid", the key that BattleInfo and NotifyBattleData
			// use for SubQuestId.
			args.Add("dqid", encounterId);
			// The two indexes go out as JSON numbers, while the ids go out as strings.
			args.Add("floor", new JSONData(floorIndex));
			args.Add("wave", new JSONData(waveIndex));
			RunJavaCode("requestWave", args, this);
		}

		public override void receive()
		{
			Result = deserializeCodeResult<WaveInfo>();
		}
	}
}
