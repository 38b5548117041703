// Stand-in for the Unity engine's player loop and coroutines (UnityEngine.Engine is the host's API, not Unity's;
// Coroutine, WaitForSeconds, WaitForEndOfFrame stand in for Unity's): plain behaviour so the game's scripts run on .NET; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal bool done;
		internal int frame;
		internal double time;
		internal bool endOfFrame;
		internal Coroutine waitFor;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame
	{
	}

	public static class Engine
	{
		internal sealed class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double time;
		}

		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, double time)> doomed = new List<(Object, double)>();
		static bool inTick;
		static bool inEndOfFrame;
		static string levelToLoad;
		static GameObject mouseTarget;

		// Called by Application.LoadLevel with the level's name (at the end of the frame when asked during a tick).
		public static Action<string> SceneLoader;

		// One frame: Start, FixedUpdate, Update, Invokes and coroutines, end-of-frame coroutines, delayed destruction, level load.
		public static void Tick(float dt)
		{
			Time.Advance(dt);
			inTick = true;
			// An exception from any script leaves the rest of the frame undone and reaches the
			// host, after the finally block resets the frame state, whereas Unity logs it and runs
			// the rest of the frame.
			try
			{
				MonoBehaviour[] all = behaviours.ToArray();
				foreach (MonoBehaviour b in all)
				{
					if (!b.started && b.addedFrame < Time.frameCount && Runs(b))
					{
						b.started = true;
						b.Send("Start");
					}
				}
				// FixedUpdate runs exactly once per tick whatever dt is, while Unity runs it zero
				// or more times per frame to keep a fixed time step.
				SendAll(all, "FixedUpdate");
				SendMouseEvents();
				SendAll(all, "Update");
				foreach (Invocation i in invokes.ToArray())
				{
					if (i.time <= Time.now && invokes.Remove(i) && i.owner)
					{
						// A name with no parameterless method throws NullReferenceException here,
						// whereas Unity logs that the method could not be invoked.
						i.owner.Call(MonoBehaviour.FindMethod(i.owner.GetType(), i.method, 0), null);
					}
				}
				RunCoroutines(false);
				inEndOfFrame = true;
				RunCoroutines(true);
				foreach ((Object obj, double time) d in doomed.ToArray())
				{
					if (d.time <= Time.now && doomed.Remove(d))
					{
						Object.DestroyNow(d.obj);
					}
				}
				inTick = inEndOfFrame = false;
				if (levelToLoad != null)
				{
					string level = levelToLoad;
					levelToLoad = null;
					LoadLevel(level);
				}
			}
			finally
			{
				inTick = inEndOfFrame = false;
				Input.EndFrame();
			}
		}

		// OnMouseDown, OnMouseUp and OnMouseUpAsButton (left button) for the object whose BoxCollider2D holds the point under the mouse.
		static void SendMouseEvents()
		{
			if (Input.GetMouseButtonDown(0))
			{
				mouseTarget = ObjectUnderMouse();
				SendTo(mouseTarget, "OnMouseDown");
			}
			if (Input.GetMouseButtonUp(0) && mouseTarget)
			{
				GameObject target = mouseTarget;
				mouseTarget = null;
				SendTo(target, "OnMouseUp");
				if (ObjectUnderMouse() == target)
				{
					SendTo(target, "OnMouseUpAsButton");
				}
			}
		}

		// As seen by any enabled Camera of an active object.
		static GameObject ObjectUnderMouse()
		{
			foreach (GameObject cam in GameObject.all.ToArray())
			{
				Camera c = cam.GetComponent<Camera>();
				if (!c || !c.enabled || !cam.activeInHierarchy)
				{
					continue;
				}
				Vector3 p = c.ScreenToWorldPoint(Input.mousePosition);
				foreach (GameObject go in GameObject.all.ToArray())
				{
					BoxCollider2D box = go.GetComponent<BoxCollider2D>();
					if (box && box.enabled && go.activeInHierarchy)
					{
						Vector3 scale = go.transform.lossyScale;
						Vector3 centre = go.transform.position + new Vector3(box.offset.x * scale.x, box.offset.y * scale.y, 0f);
						if (Mathf.Abs(p.x - centre.x) <= Mathf.Abs(box.size.x * scale.x) * 0.5f && Mathf.Abs(p.y - centre.y) <= Mathf.Abs(box.size.y * scale.y) * 0.5f)
						{
							return go;
						}
					}
				}
			}
			return null;
		}

		static void SendTo(GameObject go, string message)
		{
			if (!go)
			{
				return;
			}
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour b && Runs(b))
				{
					b.Send(message);
				}
			}
		}

		static bool Runs(MonoBehaviour b)
		{
			return b && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void SendAll(MonoBehaviour[] all, string message)
		{
			foreach (MonoBehaviour b in all)
			{
				if (b.started && Runs(b))
				{
					b.Send(message);
				}
			}
		}

		// Destroys every object, and clears PlayerPrefs, Resources registrations, Input, Screen, Application and Time.
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (go && go.transform.parent is null)
				{
					Object.DestroyNow(go);
				}
			}
			GameObject.all.Clear();
			behaviours.Clear();
			invokes.Clear();
			coroutines.Clear();
			doomed.Clear();
			levelToLoad = null;
			mouseTarget = null;
			SceneLoader = null;
			PlayerPrefs.DeleteAll();
			Resources.Clear();
			Input.Reset();
			Screen.width = 1024;
			Screen.height = 768;
			GUIUtility.systemCopyBuffer = "";
			TouchScreenKeyboard.Opened = null;
			Application.Reset();
			Time.Reset();
		}

		// Destroys the root objects not kept with DontDestroyOnLoad (for a host's scene loader).
		public static void UnloadScene()
		{
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (go && go.transform.parent is null && !go.keepOnLoad)
				{
					Object.DestroyNow(go);
				}
			}
		}

		public static void Quit()
		{
			SendToActive("OnApplicationQuit");
		}

		public static void Pause(bool paused)
		{
			SendToActive("OnApplicationPause", paused);
		}

		static void SendToActive(string message, params object[] args)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b && b.awoken && b.gameObject.activeInHierarchy)
				{
					b.Send(message, args);
				}
			}
		}

		internal static void LoadLevel(string name)
		{
			if (inTick)
			{
				levelToLoad = name;
				return;
			}
			Application.loadedLevelName = name;
			SceneLoader?.Invoke(name);
		}

		internal static void DestroyLater(Object obj, float t)
		{
			doomed.Add((obj, Time.now + t));
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, method = method };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(Predicate<Coroutine> match)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (match(c))
				{
					c.done = true;
					coroutines.Remove(c);
				}
			}
		}

		internal static void StopAll(MonoBehaviour owner, bool invokesToo)
		{
			StopCoroutines(c => ReferenceEquals(c.owner, owner));
			if (invokesToo)
			{
				invokes.RemoveAll(i => ReferenceEquals(i.owner, owner));
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.endOfFrame != endOfFrame)
				{
					continue;
				}
				if (!c.owner)
				{
					c.done = true;
					coroutines.Remove(c);
				}
				else if (c.waitFor != null ? c.waitFor.done : Time.frameCount >= c.frame && Time.now >= c.time)
				{
					Step(c);
				}
			}
		}

		// Runs the routine to its next yield and records what it waits for.
		static void Step(Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch
			{
				// An exception from a routine ends it and is rethrown into the frame, whereas
				// Unity logs such an exception and stops only that coroutine.
				c.done = true;
				coroutines.Remove(c);
				throw;
			}
			if (!more || c.done)
			{
				c.done = true;
				coroutines.Remove(c);
				foreach (Coroutine waiting in coroutines.ToArray())
				{
					if (waiting.waitFor == c && !waiting.done)
					{
						Step(waiting);
					}
				}
				return;
			}
			object yielded = c.routine.Current;
			c.waitFor = null;
			c.time = 0;
			c.endOfFrame = yielded is WaitForEndOfFrame;
			c.frame = Time.frameCount + 1;
			if (c.endOfFrame && inTick && !inEndOfFrame)
			{
				c.frame = Time.frameCount;
			}
			else if (yielded is WaitForSeconds w)
			{
				c.time = Time.now + w.seconds;
			}
			else if (yielded is IEnumerator nested)
			{
				c.waitFor = StartCoroutine(c.owner, nested, null);
			}
			else if (yielded is Coroutine other)
			{
				c.waitFor = other;
			}
		}
	}
}
