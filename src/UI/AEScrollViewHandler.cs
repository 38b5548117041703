/*
 * ReloadData destroys every earlier row and asks del_ItemsCount for the count, using 0 when it is
 * unset. Each new copy is placed rowHeight lower than the last, then handed with its index to
 * del_SetItemAtRow.
 */
using System.Collections.Generic;
using UnityEngine;

// A vertical list: one row, a copy of the item template, per item; the owner fills each row.
public class AEScrollViewHandler : MonoBehaviour
{
	public GameObject item;
	public Transform content;
	public float rowHeight = 1f;

	public System.Func<int> del_ItemsCount;
	public System.Action<GameObject, int> del_SetItemAtRow;

	private List<GameObject> rows = new List<GameObject>();

	public void ReloadData()
	{
		for (int i = 0; i < rows.Count; i++)
		{
			Destroy(rows[i]);
		}
		rows.Clear();

		int count = (del_ItemsCount == null) ? 0 : del_ItemsCount();
		for (int i = 0; i < count; i++)
		{
			GameObject row = Instantiate(item);
			row.transform.parent = content;
			row.transform.localPosition = new Vector3(0, -i * rowHeight, 0);
			row.SetActive(true);
			rows.Add(row);
			del_SetItemAtRow(row, i);
		}
	}

	public void SetScrollToItem(int index)
	{
		// Row i sits at y = -i * rowHeight, so raising content by index * rowHeight brings that
		// row to y 0 in content's parent.
		content.localPosition = new Vector3(content.localPosition.x, index * rowHeight, content.localPosition.z);
	}
}
