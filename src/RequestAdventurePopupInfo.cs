/*
 * Declares a request type with no send or receive logic of its own; its nested result type maps
 * the adventure popup reply keys, and rewards starts as an empty list rather than null.
 */
using System.ComponentModel;
using UnityEngine;
using SimpleJSON;
using Saga.Common;
using Saga.Database;
using Saga.Database.Entities;
using Saga.Security;

public class RequestAdventurePopupInfo : SagaRequest
{
	public RequestAdventurePopupInfo ()
	{

	}


	[TypeConverter(typeof(JSONClassConverter<RequestAdventurePopupInfoResult>))]
	public class RequestAdventurePopupInfoResult : DbBase{
		public RequestAdventurePopupInfoResult() : base(){
			rewards = new  RewardInfoList();
		}
		
		[Db("desc")]
		public string desc{get;set;}

		[Db("rewards")]
		public RewardInfoList rewards{get;set;}

		[Db("exp")]
		public float exp{get;set;}

		[Db("npc")]
		public string npc{get;set;}

		/// <summary>
		/// Read into the QuestDifficulty enum, so the reply value has to be convertible to one of
		/// its members.
		/// </summary>
		[Db("difficulty")]
        public Saga.Common.QuestDifficulty difficulty { get; set; }
		
	}
}
