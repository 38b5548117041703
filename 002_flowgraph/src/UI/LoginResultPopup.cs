using UnityEngine;

public class LoginResultPopup : MonoBehaviour
{
	public AEPopup pop { get; set; }
	public static LoginResultPopup self { get; set; }
	public void Show(bool isNewPlayer) { }
}
