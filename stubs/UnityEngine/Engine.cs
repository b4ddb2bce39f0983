// Host side of the engine stand-in (not engine API): the example and the tests run frames,
// load scenes and read what the game showed through it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> destroys = new List<Object> ();
		internal static readonly List<Coroutine> routines = new List<Coroutine> ();
		internal static int? pendingLevel;
		internal static int frameCount;

		// Scene names in build order.
		public static string[] Scenes { get; set; } = new string[0];
		// Called with the new index once a LoadLevel has cleared the old scene.
		public static Action<int> SceneLoaded { get; set; }
		// Every line the stand-in shows.
		public static List<string> Log { get; } = new List<string> ();

		internal static IEnumerable<GameObject> Active ()
		{
			return objects.Where (go => go.activeInHierarchy).ToList ();
		}

		internal static void Show (string line)
		{
			Log.Add (line);
			Console.WriteLine (line);
		}

		// Every behaviour of the scene, as it stands when called.
		static List<MonoBehaviour> Behaviours ()
		{
			return objects.SelectMany (go => go.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static bool Runs (MonoBehaviour b)
		{
			return b && b.started && b.enabled && b.gameObject.activeInHierarchy;
		}

		public static void Frame (float seconds = 0.02f)
		{
			frameCount++;
			Time.real += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			Time.sinceLoad += Time.deltaTime;
			List<MonoBehaviour> all = Behaviours ();
			foreach (MonoBehaviour b in all)
				if (b && !b.started && b.awake && b.enabled && b.gameObject.activeInHierarchy) {
					b.started = true;
					b.Call ("Start");
				}
			Physics.Contacts ();
			foreach (MonoBehaviour b in all)
				if (Runs (b))
					b.Call ("Update");
			// A routine resumes on a later frame than it yielded, once its wait (with a little
			// slack for float time) has passed.
			foreach (Coroutine c in routines.ToList ())
				if (routines.Contains (c) && c.frame < frameCount && Time.now >= c.until - 1e-4 && !c.Step ())
					routines.Remove (c);
			foreach (MonoBehaviour b in all)
				if (Runs (b))
					b.Call ("LateUpdate");
			EndFrame ();
		}

		static void EndFrame ()
		{
			while (destroys.Count > 0) {
				Object o = destroys [0];
				destroys.RemoveAt (0);
				Remove (o);
			}
			if (pendingLevel != null) {
				int level = pendingLevel.Value;
				pendingLevel = null;
				foreach (GameObject go in objects.Where (go => go.transform.parent == null && !go.kept).ToList ())
					Remove (go);
				Physics.Clear ();
				Time.sinceLoad = 0;
				Application.loadedLevel = level;
				if (SceneLoaded != null)
					SceneLoaded (level);
			}
			Input.EndFrame ();
		}

		static void Remove (Object o)
		{
			if (!o)
				return;
			GameObject go = o as GameObject;
			if (go == null) {
				Component c = (Component)o;
				Gone (c);
				c.gameObject.components.Remove (c);
				return;
			}
			if (go.transform.parent != null)
				go.transform.parent.children.Remove (go.transform);
			foreach (Transform t in go.transform.Tree ().ToList ()) {
				foreach (Component c in t.gameObject.components.ToList ())
					Gone (c);
				t.gameObject.destroyed = true;
				objects.Remove (t.gameObject);
			}
		}

		static void Gone (Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null) {
				routines.RemoveAll (r => r.owner == b);
				if (b.awake && b.enabled && b.gameObject.activeInHierarchy)
					b.Call ("OnDisable");
				if (b.awake)
					b.Call ("OnDestroy");
			}
			c.destroyed = true;
		}

		// What the editor does to draw the scene: OnDrawGizmos on every active behaviour.
		public static void DrawGizmos ()
		{
			foreach (MonoBehaviour b in Behaviours ())
				if (b.enabled && b.gameObject.activeInHierarchy)
					b.Call ("OnDrawGizmos");
		}

		public static void Reset ()
		{
			foreach (GameObject go in objects.Where (go => go.transform.parent == null).ToList ())
				Remove (go);
			objects.Clear ();
			destroys.Clear ();
			routines.Clear ();
			Physics.Clear ();
			Log.Clear ();
			Input.Release ();
			pendingLevel = null;
			frameCount = 0;
			Time.timeScale = 1f;
			Time.deltaTime = 0f;
			Time.now = Time.real = Time.sinceLoad = 0;
			Application.loadedLevel = 0;
			Application.platform = RuntimePlatform.WindowsEditor;
			Screen.width = 800;
			Screen.height = 480;
		}
	}
}
