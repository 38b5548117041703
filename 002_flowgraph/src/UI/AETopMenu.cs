using System;
using UnityEngine;
using ALTEVEL;

public class AETopMenu : MonoBehaviour
{
	public static voidEmpty OnLeaveSceneDelegated { get; set; }
	public static AETopMenu self { get; set; }
	public TopMenuInfo Info { get; set; }
	public void RequestData(System.Action<System.Action> onData) { }
}
