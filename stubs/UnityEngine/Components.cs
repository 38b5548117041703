// Stand-in for the Unity engine (UnityEngine: Component, Behaviour, MonoBehaviour, Transform, RectTransform):
// plain behaviour so the game's scripts run on .NET; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return owner.GetComponentsInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
				{
					return;
				}
				isEnabled = value;
				if (this is MonoBehaviour mb && mb.awoken && !dying && gameObject.activeInHierarchy)
				{
					mb.Send(value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal bool awoken;
		internal bool started;
		internal int addedFrame;

		// A method of the runtime type (or its bases), public or not, with the given number of parameters.
		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			(Type, string, int) key = (type, name, parameters);
			if (methods.TryGetValue(key, out MethodInfo found))
			{
				return found;
			}
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length == parameters && !m.IsGenericMethodDefinition)
					{
						found = m;
						break;
					}
				}
			}
			methods[key] = found;
			return found;
		}

		/// <summary>
		/// An exception thrown by the called method reaches the caller with its own stack, whereas
		/// Unity logs an exception from a message and carries on.
		/// </summary>
		internal object Call(MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(this, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		// Sends one of Unity's messages; a message written as a coroutine is started as one.
		internal void Send(string message, params object[] args)
		{
			MethodInfo m = FindMethod(GetType(), message, args.Length);
			if (m != null && Call(m, args.Length == 0 ? null : args) is IEnumerator routine)
			{
				StartCoroutine(routine);
			}
		}

		internal void Activate(bool on)
		{
			if (on)
			{
				if (!awoken)
				{
					awoken = true;
					Send("Awake");
				}
				if (enabled && !dying && !destroyed && gameObject.activeInHierarchy)
				{
					Send("OnEnable");
				}
			}
			else
			{
				if (awoken && enabled)
				{
					Send("OnDisable");
				}
				Engine.StopAll(this, false);
			}
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, time = Time.now + time });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			// A name with no matching method throws NullReferenceException here, where Unity logs
			// an error and starts nothing.
			MethodInfo m = FindMethod(GetType(), methodName, 1) ?? FindMethod(GetType(), methodName, 0);
			object[] args = m.GetParameters().Length == 1 ? new object[] { value } : null;
			return Engine.StartCoroutine(this, (IEnumerator)Call(m, args), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.StopCoroutines(c => c.owner == this && c.method == methodName);
		}

		public void StopAllCoroutines()
		{
			Engine.StopCoroutines(c => c.owner == this);
		}
	}

	// No rotation: the world position is the parent's position plus the local position scaled by the parents' scale.
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 eulerAngles { get; set; }

		internal void TakeOver(Transform old)
		{
			parentTransform = old.parentTransform;
			children = old.children;
			localPosition = old.localPosition;
			localScale = old.localScale;
			eulerAngles = old.eulerAngles;
			if (!(parentTransform is null))
			{
				parentTransform.children[parentTransform.children.IndexOf(old)] = this;
			}
			foreach (Transform child in children)
			{
				child.parentTransform = this;
			}
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (ReferenceEquals(value, parentTransform))
				{
					return;
				}
				bool was = gameObject.activeInHierarchy;
				Vector3 world = position;
				Vector3 scale = lossyScale;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
				localScale = value is null ? scale : Divide(scale, value.lossyScale);
				if (was != gameObject.activeInHierarchy)
				{
					gameObject.Activation(!was);
				}
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		/// <summary>
		/// An index out of range throws ArgumentOutOfRangeException from the list here, whereas
		/// Unity throws its own exception for a child out of bounds.
		/// </summary>
		public Transform GetChild(int index)
		{
			return children[index];
		}

		internal Vector3 lossyScale
		{
			get { return parentTransform is null ? localScale : Multiply(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parentTransform is null ? localPosition : parentTransform.position + Multiply(localPosition, parentTransform.lossyScale); }
			set { localPosition = parentTransform is null ? value : Divide(value - parentTransform.position, parentTransform.lossyScale); }
		}

		public Vector3 InverseTransformPoint(Vector3 position)
		{
			return Divide(position - this.position, lossyScale);
		}

		static Vector3 Multiply(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		// A zero scale leaves the component as it is.
		static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0 ? a.x : a.x / b.x, b.y == 0 ? a.y : a.y / b.y, b.z == 0 ? a.z : a.z / b.z);
		}
	}

	public sealed class RectTransform : Transform
	{
		/// <summary>
		/// Both are plain stored values here: unlike Unity, setting anchoredPosition or sizeDelta
		/// moves or sizes nothing.
		/// </summary>
		public Vector2 anchoredPosition { get; set; }
		public Vector2 sizeDelta { get; set; }
	}
}
