using UnityEngine;
using ALTEVEL;

public class ReceiveCharAnim : MonoBehaviour
{
	public voidEmpty delOnComplete;
	public void ShowUnit(string skin) { }
	public void ShowUnit(string skin, bool flag, ReceiveCharAnim.HideMode hideMode) { }
	public enum HideMode { Dismiss }
}
