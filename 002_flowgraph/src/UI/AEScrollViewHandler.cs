using System;
using UnityEngine;

public class AEScrollViewHandler : MonoBehaviour
{
	public System.Func<int> del_ItemsCount { get; set; }
	public System.Action<GameObject, int> del_SetItemAtRow { get; set; }
	public void ReloadData() { }
	public void SetScrollToItem(int index) { }
}
