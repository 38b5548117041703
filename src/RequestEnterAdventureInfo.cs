/*
 * Declares a request type with no send or receive logic here; its nested result holds the quest
 * header, enum-typed topology, type, difficulty and status, discovery info, rewards, stamina cost,
 * explores and monster level.
 */
using System;
using System.ComponentModel;
using UnityEngine;
using SimpleJSON;
using Saga.Common;
using Saga.Database;
using Saga.Database.Entities;
using Saga.Security;

public class RequestEnterAdventureInfo : SagaRequest
{
	public RequestEnterAdventureInfo ()
	{

	}


	[TypeConverter(typeof(JSONClassConverter<RequestEnterAdventureInfoResult>))]
	public class RequestEnterAdventureInfoResult : DbBase{
		/// <summary>
		/// Only adventureInfo and rewards get default objects; explores is not initialized and
		/// stays null if the reply omits it.
		/// </summary>
		public RequestEnterAdventureInfoResult() : base(){
			adventureInfo  = new AdventureDiscoveryInfo();
			rewards=new InventoryItemInfoList();
		}
		
		[Db("questId")]
		public string questId{get;set;}
		
		[Db("name")]
		public string name{get;set;}
		
		[Db("desc")]
		public string desc{get;set;}

		[Db("image")]
		public string image{get;set;}

		/// <summary>
		/// Topology, Type and Difficulty are read into Saga.Common enums, so each reply value must
		/// convert to a member of its enum.
		/// </summary>
		[Db("topo")]
        public Saga.Common.QuestTopology Topology { get; set; }
		
		[Db("type")]
        public Saga.Common.QuestType Type { get; set; }
		
        [Db("dif")]
        public Saga.Common.QuestDifficulty Difficulty { get; set; }

		[Db("adventureInfo")]
		public AdventureDiscoveryInfo adventureInfo{get;set;}
		
		[Db("rewards")]
		public InventoryItemInfoList rewards{get;set;}
		
		[Db("status")]
        public Saga.Common.QuestStatus status { get; set; }

		[Db("stamina_cost")]
		public int stamina_cost{get;set;}

		/// <summary>
		/// Reuses the list type nested in RequestExploreDungeonQuestConfirm, so explores parse the
		/// same way as that request's results.
		/// </summary>
		[Db("explores")]
		public RequestExploreDungeonQuestConfirm.RequestExploreDungeonQuestConfirmResultList explores{get;set;}

		[Db("mlvl")]
		public int monsterLevel{get;set;}

	}


}
