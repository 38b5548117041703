using UnityEngine;

namespace ALTEVEL
{
	public class Button : MonoBehaviour
	{
		protected Transform trans { get; set; }
		protected virtual void Awake() { }
		protected virtual void OnClick() { }
	}
}
