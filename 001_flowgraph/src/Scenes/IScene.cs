using UnityEngine;

public class IScene : MonoBehaviour
{
	public virtual void init() { }
	public virtual void initDelayed() { }
	public void setReady() { }
	public virtual void update() { }
}
