using UnityEngine;
using TMPro;

// The info panel of one unit of a set of battle slots: its picture and its stats.
public class AEUnitInfo : MonoBehaviour
{
	public static AEUnitInfo self;

	public SpriteRenderer icon;
	public TextMeshPro lb_hp;

	void Awake()
	{
		self = this;
	}

	void OnDestroy()
	{
		self = null;
	}

	public void SetUnitsInfo(BattleSlots slots, int index)
	{
		BattleSlotBase slot = slots[index];
		icon.sprite = ResourcesLoader.Load<Sprite>(slot.Entity.Skin, ResourcesLoaderType.ThumbCharacters);
		// statsRel.HP is read as a fraction: 0.374 shows as "37%".
		lb_hp.text = Mathf.RoundToInt(slot.statsRel.HP * 100f) + "%";
	}
}
