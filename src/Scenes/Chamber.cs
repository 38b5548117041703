using UnityEngine;

// A room of the game (mercenaries, shop...): entered once its Start has run, exited when it is destroyed.
public class Chamber : MonoBehaviour
{
	protected virtual void Awake()
	{
	}

	protected virtual void Start()
	{
		// Enter is invoked rather than called, so overrides of Start finish before it runs.
		Invoke("Enter", 0f);
	}

	protected virtual void OnDestroy()
	{
		Exit();
	}

	protected virtual void Enter()
	{
		GoogleAnaliticsComponent.Instance.LogScreen(GetType().Name);
	}

	protected virtual void Exit()
	{
	}
}
