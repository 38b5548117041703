/*
 * Defines a DbTable of RewardInfo rows that is converted through JSONTableConverter with
 * RewardInfo as the row type.
 */
using System.ComponentModel;
using UnityEngine;
using SimpleJSON;
using Saga.Database;		
using Saga.Common;
using Saga.Database.Utils;

[TypeConverter (typeof(JSONTableConverter<RewardInfoList, RewardInfo>))]
public class RewardInfoList : DbTable<RewardInfo>
{
	public RewardInfoList ()
	{
	}
}
