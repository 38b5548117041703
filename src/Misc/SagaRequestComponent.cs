using UnityEngine;

// The object that stays across scenes for the requests, with their InternetChecker.
public class SagaRequestComponent : MonoBehaviour
{
	static SagaRequestComponent current;

	public static SagaRequestComponent Current
	{
		get
		{
			if (!current)
			{
				GameObject go = new GameObject("SagaRequest");
				DontDestroyOnLoad(go);
				current = go.AddComponent<SagaRequestComponent>();
			}
			return current;
		}
	}

	void Awake()
	{
		// Awake also sets current, so a component placed in a scene becomes Current.
		current = this;
		// Adds an InternetChecker only when none is there, so there is one per object.
		if (!GetComponent<InternetChecker>())
			gameObject.AddComponent<InternetChecker>();
	}
}
