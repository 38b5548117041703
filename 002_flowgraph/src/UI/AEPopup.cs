using UnityEngine;
using ALTEVEL;

public class AEPopup : MonoBehaviour
{
	public bool Visible { get; set; }
	public event voidEmpty OnDidHide;
	public event voidEmpty OnWillShow;
	public static AEPopup GetPopUpByID(string id) { return default; }
	public void Hide() { }
	public void Show(AEPopup.AnimationMode mode = 0) { }
	public enum AnimationMode { Fade }
}
