// Stand-in for the Unity engine (UnityEngine.Object): plain behaviour so the game's scripts run on .NET; not Unity's code.
// Destroy acts at the end of the frame (with a delay: of the frame the delay expires in); Instantiate copies a hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;
		internal bool dying;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public override string ToString()
		{
			// Only the short type name is shown here; Unity's ToString puts the
			// namespace-qualified type name in the parentheses.
			return name + " (" + GetType().Name + ")";
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = x is null, yNull = y is null;
			if (xNull && yNull)
			{
				return true;
			}
			if (xNull)
			{
				return y.destroyed;
			}
			if (yNull)
			{
				return x.destroyed;
			}
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public static implicit operator bool(Object o)
		{
			return !(o is null) && !o.destroyed;
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (obj == null)
			{
				return;
			}
			Engine.DestroyLater(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj != null)
			{
				DestroyNow(obj);
			}
		}

		/// <summary>
		/// Any object is marked here, even one with a parent; Unity applies this only to root
		/// objects and warns about others.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (!(go is null))
			{
				go.keepOnLoad = true;
			}
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			if (original is GameObject go)
			{
				return (T)(Object)Clone(go, new Dictionary<object, object>());
			}
			if (original is Component c)
			{
				Dictionary<object, object> map = new Dictionary<object, object>();
				Clone(c.gameObject, map);
				return (T)map[c];
			}
			Object copy = (Object)original.MemberwiseClone();
			copy.destroyed = copy.dying = false;
			copy.name = original.name + "(Clone)";
			return (T)copy;
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.dying || obj.destroyed)
			{
				return;
			}
			if (obj is GameObject go)
			{
				DestroyGameObject(go);
			}
			else if (obj is Transform)
			{
				// Destroying a Transform is silently ignored here; Unity also refuses it, but logs
				// an error.
				return;
			}
			else if (obj is Component c)
			{
				DestroyComponent(c);
			}
			else
			{
				obj.dying = obj.destroyed = true;
			}
		}

		static void DestroyGameObject(GameObject go)
		{
			go.dying = true;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is Transform))
				{
					DestroyComponent(c);
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				DestroyGameObject(child.gameObject);
			}
			go.transform.parentTransform?.children.Remove(go.transform);
			GameObject.all.Remove(go);
			go.destroyed = go.transform.destroyed = go.transform.dying = true;
		}

		static void DestroyComponent(Component c)
		{
			c.dying = true;
			if (c is MonoBehaviour mb)
			{
				if (mb.awoken && mb.enabled && c.gameObject.activeInHierarchy)
				{
					mb.Send("OnDisable");
				}
				Engine.StopAll(mb, true);
				if (mb.awoken)
				{
					mb.Send("OnDestroy");
				}
				Engine.behaviours.Remove(mb);
			}
			c.gameObject.components.Remove(c);
			c.destroyed = true;
		}

		static GameObject Clone(GameObject original, Dictionary<object, object> map)
		{
			List<Component> copies = new List<Component>();
			GameObject root = CopyHierarchy(original, null, map, copies);
			root.name = original.name + "(Clone)";
			foreach (Component c in copies)
			{
				Remap(c, map);
			}
			foreach (Component c in copies)
			{
				if (c is MonoBehaviour mb)
				{
					mb.addedFrame = Time.frameCount;
					Engine.behaviours.Add(mb);
				}
			}
			foreach (Component c in copies)
			{
				if (c is MonoBehaviour mb && mb && mb.gameObject.activeInHierarchy)
				{
					mb.Activate(true);
				}
			}
			return root;
		}

		static GameObject CopyHierarchy(GameObject original, Transform parent, Dictionary<object, object> map, List<Component> copies)
		{
			GameObject go = new GameObject(original.name, false);
			go.SetFlags(original);
			map[original] = go;
			foreach (Component c in original.components)
			{
				// Every field, serialized or not, is copied here; Unity's Instantiate copies only
				// serialized fields and leaves the others at their initial values.
				Component copy = (Component)c.MemberwiseClone();
				copy.destroyed = copy.dying = false;
				copy.owner = go;
				go.components.Add(copy);
				map[c] = copy;
				copies.Add(copy);
				if (copy is MonoBehaviour mb)
				{
					mb.awoken = mb.started = false;
				}
				if (copy is Transform t)
				{
					go.transform = t;
					t.children = new List<Transform>();
					t.parentTransform = parent;
					parent?.children.Add(t);
				}
			}
			foreach (Transform child in original.transform.children)
			{
				CopyHierarchy(child.gameObject, go.transform, map, copies);
			}
			return go;
		}

		// Fields of the copy that point into the original hierarchy now point to the copies; arrays and lists are copied.
		static void Remap(Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					object copy = RemapValue(value, map);
					if (!ReferenceEquals(value, copy))
					{
						f.SetValue(c, copy);
					}
				}
			}
		}

		static object RemapValue(object value, Dictionary<object, object> map)
		{
			if (value is null)
			{
				return null;
			}
			if (value is Delegate)
			{
				return null;
			}
			if (value is Object && map.TryGetValue(value, out object mapped))
			{
				return mapped;
			}
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					copy.SetValue(RemapValue(copy.GetValue(i), map), i);
				}
				return copy;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					copy.Add(item is Object ? RemapValue(item, map) : item);
				}
				return copy;
			}
			return value;
		}
	}
}
