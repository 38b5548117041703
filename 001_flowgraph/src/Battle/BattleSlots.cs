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

public class BattleSlots : List<BattleSlotBase>
{
	public BattleSlots() { }
	public BattleSlots Alive() { return default; }
	public BattleSlots AllNotEmpty() { return default; }
	public BattleSlotBase FindCaster(Relation casterRelation, bool anyIfNone) { return default; }
	public BattleSlotBase FindSelectedTarget(BattleSlotBase caster, bool anyIfNone) { return default; }
	public BattleSlotBase WithCharacterId(string characterId) { return default; }
	public BattleSlots WithRelation(Relation relation) { return default; }
}
