// Stand-in for the Unity engine, not Unity itself: objects, components and behaviours, with the
// engine rules that the scripts rely on (activation, messages, invokes, coroutines, cloning).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal int id = ++lastId;
		internal bool destroyed;
		public string name;

		public static bool operator ==(Object a, Object b)
		{
			bool deadA = (object)a == null || a.destroyed, deadB = (object)b == null || b.destroyed;
			return deadA && deadB || (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Only a GameObject can be passed here, because the argument is cast to one, while Unity
		/// can also clone a component. The copy takes every instance field of each behaviour,
		/// private and unserialized ones included, where Unity copies only serialized fields.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<Component[]>();
			GameObject clone = Clone((GameObject)original, null, map, pairs);
			foreach (Component[] pair in pairs)
			{
				for (Type t = pair[0].GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				{
					foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
						f.SetValue(pair[1], Copy(f.GetValue(pair[0]), map));
				}
				if (pair[0] is Behaviour b) ((Behaviour)pair[1]).enabled = b.enabled;
			}
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			// The clone is always switched on in this stub, even when the original is inactive;
			// Unity gives the clone the original's active state.
			clone.SetActive(true);
			return clone;
		}

		static GameObject Clone(GameObject o, Transform parent, Dictionary<object, object> map, List<Component[]> pairs)
		{
			var c = new GameObject(o.name) { tag = o.tag, layer = o.layer };
			c.activeSelf = false;
			map[o] = c;
			map[o.transform] = c.transform;
			c.transform.parent = parent;
			c.transform.localPosition = o.transform.localPosition;
			c.transform.localRotation = o.transform.localRotation;
			foreach (Component each in o.components.Skip(1))
			{
				var n = (Component)Activator.CreateInstance(each.GetType());
				n.gameObject = c;
				c.components.Add(n);
				map[each] = n;
				pairs.Add(new[] { each, n });
			}
			foreach (Transform child in o.transform.children)
				Clone(child.gameObject, c.transform, map, pairs).activeSelf = child.gameObject.activeSelf;
			return c;
		}

		static object Copy(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (map.TryGetValue(v, out object mapped)) return mapped;
			if (v is Material m) return m.Clone();
			if (v is Array a)
			{
				var r = (Array)a.Clone();
				for (int i = 0; i < r.Length; i++) r.SetValue(Copy(a.GetValue(i), map), i);
				return r;
			}
			return v;
		}

		/// <summary>
		/// The object and its children go at once in this stub, and only a GameObject is accepted;
		/// Unity removes the object at the end of the frame and can also destroy a single
		/// component.
		/// </summary>
		public static void Destroy(Object o)
		{
			((GameObject)o).Kill();
		}

		public static void DontDestroyOnLoad(Object o)
		{
			((GameObject)o).keep = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			return FindObjectsOfType(type).FirstOrDefault();
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
			var result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keep;
		public bool activeSelf { get; internal set; }
		public string tag = "Untagged";
		public int layer;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		internal bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component
		{
			foreach (RequireComponent need in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!components.Any(need.type.IsInstanceOfType))
					components.Add(New(need.type));
			}
			var c = (T)New(typeof(T));
			components.Add(c);
			if (activeInHierarchy && c is MonoBehaviour m) m.Enable();
			return c;
		}

		Component New(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			return c;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		/// <summary>
		/// Calls the method on every behaviour of an active object; with no receiver it logs an error.
		/// </summary>
		public void SendMessage(string methodName)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
				received |= Engine.Call(m, methodName, null);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Switch(value);
		}

		void Switch(bool on)
		{
			foreach (Component c in components.ToArray())
			{
				if (activeInHierarchy != on) return;
				if (c is Rigidbody2D body) body.velocity = new Vector2(0, 0);
				if (c is MonoBehaviour m)
				{
					if (on) m.Enable();
					else m.Disable();
				}
			}
			foreach (Transform child in transform.children.ToArray())
			{
				if (child.gameObject.activeSelf) child.gameObject.Switch(on);
			}
		}

		internal void Kill()
		{
			if (destroyed) return;
			if (activeInHierarchy) Switch(false);
			destroyed = true;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Kill();
			transform.parent = null;
			foreach (Component c in components) c.destroyed = true;
			Engine.objects.Remove(this);
			Engine.invokes.RemoveAll(i => i.owner.gameObject == (object)this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field, so changing it calls neither OnEnable nor OnDisable, as Unity's
		/// enabled property does.
		/// </summary>
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal double wakeAt;
		internal int frame;
	}

	internal class Invocation
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal double due;
		internal float repeat = -1;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void Enable()
		{
			if (!awoken)
			{
				awoken = true;
				Engine.Call(this, "Awake", null);
			}
			if (enabled && gameObject.activeInHierarchy) Engine.Call(this, "OnEnable", null);
		}

		internal void Disable()
		{
			if (enabled) Engine.Call(this, "OnDisable", null);
			StopAllCoroutines();
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Invocation { owner = this, methodName = methodName, due = Engine.now + time });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Invocation { owner = this, methodName = methodName, due = Engine.now + time, repeat = repeatRate });
		}

		public void CancelInvoke()
		{
			Engine.invokes.RemoveAll(i => i.owner == (object)this);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.owner == (object)this && i.methodName == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Begin(routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			var method = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			return Begin((IEnumerator)method.Invoke(this, null), methodName);
		}

		Coroutine Begin(IEnumerator routine, string methodName)
		{
			var c = new Coroutine { owner = this, routine = routine, methodName = methodName };
			Engine.coroutines.Add(c);
			Engine.Resume(c);
			return c;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Engine.coroutines.RemoveAll(c => c.owner == (object)this && c.routine == routine);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.coroutines.RemoveAll(c => c.owner == (object)this && c.methodName == methodName);
		}

		public void StopAllCoroutines()
		{
			Engine.coroutines.RemoveAll(c => c.owner == (object)this);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}
}
