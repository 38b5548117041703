using UnityEngine;

public class AEFitScreenLayoutAddon : MonoBehaviour
{
	public Vector3 eMax { get; set; }
	public Vector3 eMin { get; set; }
	public void Refresh() { }
}
