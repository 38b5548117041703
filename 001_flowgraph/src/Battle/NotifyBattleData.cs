using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using ALTEVEL;
using Saga.Common;
using Saga.Common.AI;
using Saga.Database;
using Saga.Database.Entities;
using Saga.Security;
using com.shephertz.app42.paas.sdk.csharp.customcode;

public class NotifyBattleData
{
	public NotifyBattleData(string playerId, string mainQuestId, string subQuestId, int floor, int archived, int gems, float experience, NotifyBattleUnitDataList units) { }
	public ItemRefList ItemsGained { get; set; }
	public ItemIDCountList ItemsUsed { get; set; }
}
