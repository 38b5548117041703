using UnityEngine;

public class AENoFunds : MonoBehaviour
{
	public static AENoFunds self { get; set; }
	public void Show(AENoFunds.Mode mode) { }
	public enum Mode { Gems }
}
