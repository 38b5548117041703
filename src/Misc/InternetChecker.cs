using System;
using System.Collections.Generic;
using UnityEngine;

// Watches the device's internet reachability and tells its listeners the last status seen and each change.
public class InternetChecker : MonoBehaviour
{
	readonly List<Action<bool>> listeners = new List<Action<bool>>();
	/// <summary>
	/// Starts true, so listeners hear true until an Update sees otherwise.
	/// </summary>
	bool lastStatus = true;

	public static bool InternetAvaible
	{
		get { return Application.internetReachability != NetworkReachability.NotReachable; }
	}

	public void registerStatusChangedListener(Action<bool> listener)
	{
		listeners.Add(listener);
		// A new listener hears the current status at once, not only later changes.
		listener(lastStatus);
	}

	void Update()
	{
		bool status = InternetAvaible;
		if (status != lastStatus)
		{
			lastStatus = status;
			// A copy, so a listener may register another while being called.
			foreach (Action<bool> listener in listeners.ToArray())
				listener(status);
		}
	}
}
