/*
 * Lists each received item as its localized name, or its raw name when no text exists, with its
 * count, taking the currency count for currency items. It then shows the first item's icon and
 * opens the popup.
 */
using UnityEngine;
using TMPro;

// Shows the items the player has just received.
public class LootPopup : MonoBehaviour
{
	public static LootPopup self;

	public AEPopup Pop;
	public TextMeshPro lb_items;
	public SpriteRenderer icon;

	void Awake()
	{
		self = this;
	}

	void OnDestroy()
	{
		self = null;
	}

	public void Show(InventoryItemInfoList items)
	{
		string[] lines = new string[items.Count];
		for (int i = 0; i < items.Count; i++)
		{
			int count = (items[i].currency != null) ? items[i].currency.count : items[i].itemCount;
			lines[i] = LocalLang.findTextWithStringId(items[i].name, items[i].name) + " x" + count;
		}
		lb_items.text = string.Join("\n", lines);
		if (items.Count > 0)
		{
			ALTEVEL.Utils.SetSplitSprite(icon, ALTEVEL.Utils.GetSpriteIconByItemType(items[0].icon, items[0].itemType));
		}
		Pop.Show();
	}
}
