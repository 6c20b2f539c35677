// Stand-in for Unity: UnityEngine.Object and GameObject, written from what the game's scripts call.
// Destroyed objects compare equal to null, as in Unity; SendMessage reaches methods by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool is_destroyed () { return destroyed; }

		static bool alive (Object o) { return !ReferenceEquals (o, null) && !o.is_destroyed (); }

		public static bool operator == (Object a, Object b)
		{
			if (ReferenceEquals (b, null)) return !alive (a);
			if (ReferenceEquals (a, null)) return !alive (b);
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return alive (o); }
		public override bool Equals (object o) { return o is Object other ? this == other : o == null && !alive (this); }
		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>
		/// A Component passed here reaches Host.destroy as null, since only a GameObject survives
		/// the as cast; Unity's Destroy removes just that component.
		/// </summary>
		public static void Destroy (Object obj, float t = 0) { Host.destroy (obj as GameObject, t); }

		public static void DontDestroyOnLoad (Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}

		public static Object FindObjectOfType (Type type) { return Host.find (type).FirstOrDefault (); }

		public static Object[] FindObjectsOfType (Type type)
		{
			Object[] found = Host.find (type).ToArray ();
			Array result = Array.CreateInstance (type, found.Length);
			Array.Copy (found, result, found.Length);
			return (Object[])result;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool kept;
		internal readonly List<Component> components = new List<Component> ();
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			transform = attach (new Transform ());
			Host.objects.Add (this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		T attach<T> (T component) where T : Component
		{
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T AddComponent<T> () where T : Component
		{
			T component = attach ((T)Activator.CreateInstance (typeof (T)));
			if (!Host.building && activeInHierarchy) Host.enable (component as MonoBehaviour);
			return component;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T GetComponentInChildren<T> ()
		{
			if (!activeInHierarchy) return default;
			T own = GetComponent<T> ();
			if (own != null) return own;
			return transform.children.Select (c => c.gameObject.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);
		}

		public void SetActive (bool value)
		{
			if (activeSelf == value) return;
			bool was_active = activeInHierarchy;
			activeSelf = value;
			if (Host.building) return;
			if (value && activeInHierarchy) Host.enable_tree (this);
			if (!value && was_active) Host.disable_tree (this);
		}

		internal bool receive (string method, object value)
		{
			bool received = false;
			// Scripts get the message whether or not the object is active in the hierarchy; Unity
			// sends no message to an inactive object.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				received |= b.call (method, value);
			return received;
		}

		public void SendMessage (string methodName, SendMessageOptions options) { SendMessage (methodName, null, options); }

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!receive (methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
				received |= t.gameObject.receive (methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) { return Host.active ().FirstOrDefault (o => o.name == name); }

		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag (tag).FirstOrDefault (); }

		/// <summary>
		/// A tag that no object has gives an empty array here; Unity throws for a tag that is not
		/// defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Host.active ().Where (o => o.tag == tag).ToArray (); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		internal override bool is_destroyed () { return gameObject.destroyed; }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		public Coroutine StartCoroutine (System.Collections.IEnumerator routine) { return Host.start_coroutine (this, routine); }

		public void Invoke (string methodName, float time) { Host.invoke (this, methodName, time); }

		/// <summary>
		/// Calls the named method, public or private, with no argument or with value; as in Unity, an
		/// exception is logged, not thrown on. False when this script has no such method.
		/// </summary>
		internal bool call (string method, object value = null)
		{
			Type type = GetType ();
			if (!methods.TryGetValue ((type, method), out MethodInfo m))
				methods[(type, method)] = m = type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault (x => x.Name == method && x.GetParameters ().Length <= 1);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters ();
			try {
				m.Invoke (this, ps.Length == 0 ? null : new[] { convert (value, ps[0].ParameterType) });
			} catch (Exception e) {
				Debug.LogException (e is TargetInvocationException t ? t.InnerException : e);
			}
			return true;
		}

		/// <summary>
		/// No value gives the parameter's default, and empty text for a string, as an input field's
		/// end edit sends when nothing was typed.
		/// </summary>
		static object convert (object value, Type type)
		{
			if (value == null) return type.IsValueType ? Activator.CreateInstance (type) : type == typeof (string) ? "" : null;
			if (type.IsInstanceOfType (value)) return value;
			return type == typeof (string) ? value.ToString () : Convert.ChangeType (value, type);
		}
	}
}
