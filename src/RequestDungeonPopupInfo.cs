/*
 * Requests the dungeon popup for one player and quest. New stores both ids, attaches the optional
 * started and finished handlers, and calls start. send packs "pid" and "qid" into JSON and runs
 * the custom code "requestDungeonPopupInfo" with this request as the callback. receive
 * deserializes the reply into Result, whose nested type starts its three lists empty.
 */
using System.ComponentModel;
using UnityEngine;
using SimpleJSON;
using Saga.Common;
using Saga.Database;
using Saga.Database.Entities;
using Saga.Security;

public class RequestDungeonPopupInfo : SagaRequest
{
	public RequestDungeonPopupInfo ()
	{
	}
	
	protected string playerId;
	protected string questId;

	/// <summary>
	/// Stays null until receive has run, so a finished handler should read it only after a
	/// successful reply.
	/// </summary>
	public RequestDungeonPopupInfoResult Result;
	
	public static RequestDungeonPopupInfo New(string pid, string qid, 
	                                          RequestFinishedDelegate finished, 
	                                          RequestStartedDelegate started = null)
	{
		RequestDungeonPopupInfo ret = new RequestDungeonPopupInfo();
		
		ret.playerId = pid;
		ret.questId = qid;
		
		// The handlers are attached before start() so that any event raised during start reaches
		// them; a null finished handler is allowed and is simply not attached.
		if(started!=null)
			ret.OnRequestStarted += started;
		if(finished!=null)
			ret.OnRequestFinished+=finished;
		
		ret.start();
		
		return ret;
	}
	
	public override void send(){

		var args = new SimpleJSON.JSONClass ();
		
		// ToString is called on both ids, so New must be given non-null pid and qid or send throws
		// NullReferenceException.
		args.Add("pid", playerId.ToString());
		args.Add("qid", questId.ToString());
		
		RunJavaCode("requestDungeonPopupInfo", args, this);
	}
	
	public override void receive(){
		
		Result = deserializeCodeResult<RequestDungeonPopupInfoResult>();
	}
	
	[TypeConverter(typeof(JSONClassConverter<RequestDungeonPopupInfoResult>))]
	public class RequestDungeonPopupInfoResult : DbBase{
		public RequestDungeonPopupInfoResult() : base(){
			rewards = new InventoryItemInfoList();
			collections = new RewardInfoList();
			persistentActions = new PersistentActionList();
		}
		
		[Db("desc")]
		public string desc{get;set;}

		[Db("rewards")]
		public InventoryItemInfoList rewards{get;set;}

		[Db("exp")]
		public float exp{get;set;}

		[Db("npc")]
		public string npc{get;set;}

		[Db ("minLvl")]
		public int minLvl{get;set;}
		
		[Db ("maxLvl")]
		public int maxLvl{get;set;}
		
		[Db ("floors")]
		public int totalFloors{get;set;}
		
		[Db ("reached")]
		public int floorReached{get;set;}

		[Db("cols")]
		public RewardInfoList collections{get;set;}

		[Db("status")]
        public Saga.Common.QuestStatus status { get; set; }

		[Db("pacts")]
		public PersistentActionList persistentActions{get;set;}

		/// <summary>
		/// Sent alongside "pacts" as a separate title string for the persistent actions list.
		/// </summary>
		[Db("pacts_n")]
		public string persistentActionsTitle{get;set;}
	}
}
