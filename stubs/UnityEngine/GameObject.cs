// Stand-in for the Unity engine (UnityEngine.GameObject): plain behaviour so the game's scripts run on .NET; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		bool active = true;

		public GameObject(string name) : this(name, false)
		{
			transform = new Transform();
			Attach(transform);
		}

		internal GameObject(string name, bool unused)
		{
			this.name = name;
			all.Add(this);
		}

		public Transform transform { get; internal set; }

		/// <summary>
		/// Any string can be set as a tag here, while Unity throws for a tag that is not defined in
		/// its tag list.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = transform.parentTransform;
				return active && (parent is null || parent.gameObject.activeInHierarchy);
			}
		}

		internal void SetFlags(GameObject original)
		{
			active = original.active;
			tag = original.tag;
		}

		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
			{
				Activation(!was);
			}
		}

		// Awake/OnEnable or OnDisable for this object and its children whose own state is active.
		internal void Activation(bool on)
		{
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour mb && mb)
				{
					mb.Activate(on);
				}
			}
			foreach (Transform child in transform.children.ToArray())
			{
				if (child.gameObject.active && child.gameObject)
				{
					child.gameObject.Activation(on);
				}
			}
		}

		void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type required in r.types)
				{
					if (required != null && GetComponent(required) is null)
					{
						AddComponent(required);
					}
				}
			}
			if (typeof(Transform).IsAssignableFrom(type))
			{
				return ReplaceTransform(type);
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (c is MonoBehaviour mb)
			{
				mb.addedFrame = Time.frameCount;
				Engine.behaviours.Add(mb);
				if (activeInHierarchy)
				{
					mb.Activate(true);
				}
			}
			return c;
		}

		// A RectTransform (or other Transform) takes the place of the object's Transform.
		Component ReplaceTransform(Type type)
		{
			Transform old = transform;
			if (old.GetType() == type)
			{
				return old;
			}
			Transform t = (Transform)Activator.CreateInstance(type, true);
			t.owner = this;
			t.TakeOver(old);
			components[components.IndexOf(old)] = t;
			transform = t;
			old.destroyed = true;
			return t;
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && c is T t)
				{
					return t;
				}
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found)
		{
			if (!activeInHierarchy)
			{
				return;
			}
			foreach (Component c in components)
			{
				if (!c.destroyed && c is T t)
				{
					found.Add(t);
				}
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Collect(found);
			}
		}

		/// <summary>
		/// Only an exact name match counts here; Unity also takes a path with '/' separators to
		/// reach children.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in all)
			{
				if (go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in all)
			{
				if (go.tag == tag && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}
	}
}
