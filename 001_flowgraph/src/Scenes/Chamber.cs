using UnityEngine;

public class Chamber : MonoBehaviour
{
	protected virtual void Awake() { }
	protected virtual void Enter() { }
	protected virtual void Exit() { }
	protected virtual void OnDestroy() { }
	protected virtual void Start() { }
}
