using UnityEngine;
using ALTEVEL;

public class LoginGIDBoundOtherPopup : MonoBehaviour
{
	public static LoginGIDBoundOtherPopup self { get; set; }
	public void Show(voidBool onChoice) { }
}
