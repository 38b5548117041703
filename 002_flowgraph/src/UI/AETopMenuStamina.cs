using UnityEngine;

public class AETopMenuStamina : MonoBehaviour
{
	public static AETopMenuStamina self { get; set; }
	public void Refresh() { }
}
