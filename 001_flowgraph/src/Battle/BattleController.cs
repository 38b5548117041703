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

public class BattleController : MonoBehaviour
{
	public BattleInfo battle { get; set; }
	public BattlePanel battlePanel { get; set; }
	public int currentWave { get; set; }
	public BattleSlots AllSlots { get; set; }
	public static BattleController Instance { get; set; }
	public Relation Turn { get; set; }
	public bool InitializeEnemies(MonsterInfoList monsters) { return default; }
	public bool InitializeEnemyUnits() { return default; }
	public bool InitializePlayerUnits() { return default; }
	public void setBattleInfo(BattleInfo battleInfo, System.Action onFinished) { }
}
