/*
 * Defines the claim-rewards reply: items under "rewards", units under "unit" and earned_exp as an
 * int, with both lists starting empty.
 */
using System.ComponentModel;
using UnityEngine;
using SimpleJSON;
using Saga.Common;
using Saga.Database;
using Saga.Database.Entities;

public class RequestDungeonClaimRewards : SagaRequest
{
	public RequestDungeonClaimRewards ()
	{
	}
	
	[TypeConverter(typeof(JSONClassConverter<Data>))]
	public class Data : DbBase{
		public Data() : base(){
			rewards = new InventoryItemInfoList();
			unitInfo = new UnitInfoList();
		}
		
		[Db("rewards")]
		public InventoryItemInfoList rewards{get;set;}

		[Db("unit")]
		public UnitInfoList unitInfo{get;set;}

		/// <summary>
		/// Stays 0 when the reply has no "earned_exp" value, because it is an int.
		/// </summary>
		[Db("earned_exp")]
		public int earnedExp{get;set;}
	}


}
