using System.Collections.Generic;
using UnityEngine;
using Saga.Common;
using Saga.Common.AI;

// The battle of the battle scene: its info, its slots, whose turn it is and which wave runs.
public class BattleController : MonoBehaviour
{
	public static BattleController Instance { get; private set; }

	public BattlePanel battlePanel;

	public BattleInfo battle { get; private set; }
	public BattleSlots AllSlots { get; private set; }
	public BattleConditionsController conditions { get; private set; }
	public int currentWave { get; set; }
	public Relation Turn { get; set; }

	void Awake()
	{
		// Instance is the controller that woke last. OnDestroy clears it only while it still
		// points here, so a newer controller is kept. Each controller also replaces
		// BattleHandler.Instance.
		Instance = this;
		AllSlots = new BattleSlots();
		conditions = new BattleConditionsController(AllSlots);
		BattleHandler.Instance = new BattleHandler();
	}

	void OnDestroy()
	{
		if (ReferenceEquals(Instance, this))
			Instance = null;
	}

	public void setBattleInfo(BattleInfo battleInfo, System.Action onFinished)
	{
		battle = battleInfo;
		currentWave = 0;
		Turn = Relation.FRIENDLY;
		// Runs synchronously after the reset, so the battle starts on wave 0 with the player's
		// turn.
		onFinished();
	}

	public bool InitializePlayerUnits()
	{
		return battle != null && place(battle.PlayerUnits, Relation.FRIENDLY);
	}

	public bool InitializeEnemyUnits()
	{
		return battle != null && place(battle.EnemyUnits, Relation.ENEMY);
	}

	public bool InitializeEnemies(MonsterInfoList monsters)
	{
		return place(monsters, Relation.ENEMY);
	}

	// Puts the units, in order, in the slots of their side in place of the ones there; false when there are none.
	bool place(IEnumerable<UnitInfo> units, Relation relation)
	{
		// Null keeps the current slots and returns false. An empty sequence clears the side and
		// also returns false.
		if (units == null)
			return false;

		foreach (BattleSlotBase old in AllSlots.WithRelation(relation))
		{
			AllSlots.Remove(old);
			Destroy(old.gameObject);
		}

		int index = 0;
		foreach (UnitInfo unit in units)
		{
			BattleSlotBase slot = new GameObject(unit.UnitID).AddComponent<BattleSlotBase>();
			slot.transform.parent = transform;
			// Units fill the slots in order: the third unit goes to (Slots)2.
			slot.init(unit, relation, (Slots)index++);
			AllSlots.Add(slot);
		}
		return index > 0;
	}
}
