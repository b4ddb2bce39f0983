// Stand-in for the game engine (Unity): objects, components, behaviours and coroutines.
// Only what the game's scripts call; the host drives it through UnityEngine.Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			if (!a || !b)
				return !a && !b;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object o)
		{
			return ReferenceEquals (this, o);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public static void Destroy (Object o)
		{
			if (o)
				Engine.destroys.Add (o);
		}

		public static void DontDestroyOnLoad (Object o)
		{
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			// For an object with a parent this keeps its whole root, where Unity keeps only root
			// objects and warns for any other.
			go.transform.root.gameObject.kept = true;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject original works here; a component throws a cast error, where Unity
			// clones the component's object and returns the copied component.
			GameObject copy = ((GameObject)original).Copy ();
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// The clone is made active even when the original is inactive, while Unity gives the
			// clone the original's active state.
			copy.SetActive (true);
			return copy;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return Engine.Active ().Select (go => go.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;

		public GameObject (string name)
		{
			this.name = name;
			tag = "Untagged";
			activeSelf = true;
			transform = new Transform ();
			transform.owner = this;
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public Transform transform { get; private set; }
		public string tag { get; set; }
		public bool activeSelf { get; private set; }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
				Activated (value);
		}

		void Activated (bool on)
		{
			if (!on)
				Engine.routines.RemoveAll (r => r.owner.gameObject == this);
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ()) {
				if (on)
					b.Wake ();
				else if (b.enabled)
					b.Call ("OnDisable");
			}
			foreach (Transform child in transform.children.ToList ())
				if (child.gameObject.activeSelf)
					child.gameObject.Activated (on);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.owner = this;
			components.Add (c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && activeInHierarchy)
				b.Wake ();
			return c;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponent (string type)
		{
			return components.FirstOrDefault (c => c.GetType ().Name == type);
		}

		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T c = t.gameObject.GetComponent<T> ();
				if (c != null)
					return c;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return transform.Tree ().Where (t => t.gameObject.activeInHierarchy)
				.SelectMany (t => t.gameObject.components.OfType<T> ()).ToArray ();
		}

		public void SendMessage (string methodName, object value = null)
		{
			if (!Receive (methodName, value))
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards (string methodName, object value = null)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
				received |= t.gameObject.Receive (methodName, value);
			if (!received)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Receive (string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				received |= b.Call (methodName, value);
			return received;
		}

		// A copy of this object, its children and components (fields copied), inactive until placed.
		internal GameObject Copy ()
		{
			GameObject copy = new GameObject (name);
			copy.activeSelf = false;
			copy.tag = tag;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Where (c => c != transform))
				copy.components.Add (c.CopyTo (copy));
			foreach (Transform child in transform.children) {
				GameObject childCopy = child.gameObject.Copy ();
				childCopy.transform.Attach (copy.transform);
				childCopy.activeSelf = child.gameObject.activeSelf;
			}
			return copy;
		}

		public static GameObject Find (string path)
		{
			string[] names = path.Split ('/');
			return Engine.Active ().FirstOrDefault (go => {
				Transform t = go.transform;
				for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
					if (t == null || t.name != names [i])
						return false;
				return true;
			});
		}

		public static GameObject FindWithTag (string tag)
		{
			// A tag that is not defined simply finds nothing here, where Unity throws for it.
			return Engine.Active ().FirstOrDefault (go => go.tag == tag);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindWithTag (tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.Active ().Where (go => go.tag == tag).ToArray ();
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T> ()
		{
			return owner.GetComponent<T> ();
		}

		public Component GetComponent (string type)
		{
			return owner.GetComponent (type);
		}

		public T GetComponentInParent<T> ()
		{
			return owner.GetComponentInParent<T> ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return owner.GetComponentsInChildren<T> ();
		}

		public void SendMessage (string methodName, object value = null)
		{
			owner.SendMessage (methodName, value);
		}

		public void SendMessageUpwards (string methodName, object value = null)
		{
			owner.SendMessageUpwards (methodName, value);
		}

		internal virtual Component CopyTo (GameObject go)
		{
			// A shallow field copy: a field pointing at an object or component inside the copied
			// tree still points at the original, where Unity's Instantiate points it at the copy.
			Component c = (Component)MemberwiseClone ();
			c.owner = go;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				Toggled ();
			}
		}

		internal virtual void Toggled ()
		{
		}
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo> ();
		internal bool awake, started;

		public static void print (object message)
		{
			Debug.Log (message);
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (c.Step ())
				Engine.routines.Add (c);
			return c;
		}

		public Coroutine StartCoroutine (string methodName, object value = null)
		{
			return StartCoroutine ((IEnumerator)Invoke (Method (methodName), value));
		}

		internal void Wake ()
		{
			if (!awake) {
				awake = true;
				Call ("Awake");
			}
			if (enabled)
				Call ("OnEnable");
		}

		internal override void Toggled ()
		{
			if (awake && gameObject.activeInHierarchy)
				Call (enabled ? "OnEnable" : "OnDisable");
		}

		internal override Component CopyTo (GameObject go)
		{
			MonoBehaviour b = (MonoBehaviour)base.CopyTo (go);
			b.awake = b.started = false;
			return b;
		}

		// Calls a message by name, private too; false when this behaviour has no such method.
		internal bool Call (string methodName, object value = null)
		{
			MethodInfo m = Method (methodName);
			if (m == null)
				return false;
			Invoke (m, value);
			return true;
		}

		MethodInfo Method (string methodName)
		{
			Tuple<Type, string> key = Tuple.Create (GetType (), methodName);
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				m = GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault (x => x.Name == methodName);
				methods [key] = m;
			}
			return m;
		}

		object Invoke (MethodInfo m, object value)
		{
			object[] args = m.GetParameters ().Length == 0 ? null : new[] { value };
			return m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double until;
		internal int frame;

		// Runs to the next yield; false once the routine has ended.
		internal bool Step ()
		{
			if (!routine.MoveNext ())
				return false;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			// Any yielded value other than WaitForSeconds, a Coroutine included, waits only one
			// frame, whereas Unity waits on a yielded Coroutine until it ends.
			until = wait == null ? 0 : Time.now + wait.seconds;
			frame = Engine.frameCount;
			return true;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
