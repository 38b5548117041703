/*
 * Lets App42 callbacks in SagaRequest and UnifiedRequest hand work to Unity's main thread.
 * RunOnMainThread appends to a locked list, and each Update takes that batch and runs it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ALTEVEL
{
	// Runs on the main thread, in its Update, the actions that answers queue from any thread.
	public class UnifiedRequestBehaviour : MonoBehaviour
	{
		static UnifiedRequestBehaviour instance;

		readonly List<Action> queue = new List<Action>();

		public static UnifiedRequestBehaviour Instance
		{
			get
			{
				if (!instance)
				{
					GameObject go = new GameObject("UnifiedRequestBehaviour");
					DontDestroyOnLoad(go);
					instance = go.AddComponent<UnifiedRequestBehaviour>();
				}
				return instance;
			}
		}

		void Awake()
		{
			instance = this;
		}

		public void RunOnMainThread(Action action)
		{
			lock (queue)
				queue.Add(action);
		}

		void Update()
		{
			Action[] actions;
			lock (queue)
			{
				// Copied and cleared inside the lock, so actions that queue more work join the
				// next frame's batch, not the list being run.
				actions = queue.ToArray();
				queue.Clear();
			}
			foreach (Action action in actions)
				action();
		}
	}
}
