// Stand-in for the game engine's (Unity's) input, time, settings, application and device calls.
// The Input setters, Application.platform's setter and the Screen setters are the host's.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<int> held = new HashSet<int> (), pressed = new HashSet<int> (), released = new HashSet<int> ();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> (), keysReleased = new HashSet<KeyCode> ();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition { get; set; }
		public static Vector3 acceleration { get; set; }
		public static int touchCount { get { return touches.Length; } }

		public static void SetMouseButton (int button, bool down)
		{
			if (down == held.Contains (button))
				return;
			if (down) {
				held.Add (button);
				pressed.Add (button);
			} else {
				held.Remove (button);
				released.Add (button);
			}
		}

		public static bool GetMouseButton (int button) { return held.Contains (button); }
		public static bool GetMouseButtonDown (int button) { return pressed.Contains (button); }
		public static bool GetMouseButtonUp (int button) { return released.Contains (button); }

		public static void SetKey (KeyCode key, bool down)
		{
			if (down)
				keys.Add (key);
			else if (keys.Remove (key))
				keysReleased.Add (key);
		}

		public static bool GetKeyUp (KeyCode key) { return keysReleased.Contains (key); }

		public static void SetTouches (params Touch[] current) { touches = current; }
		public static Touch GetTouch (int index) { return touches [index]; }

		public static void SetAxis (string axisName, float value) { axes [axisName] = value; }

		public static float GetAxis (string axisName)
		{
			float v;
			return axes.TryGetValue (axisName, out v) ? v : 0f;
		}

		internal static void EndFrame ()
		{
			pressed.Clear ();
			released.Clear ();
			keysReleased.Clear ();
		}

		internal static void Release ()
		{
			EndFrame ();
			held.Clear ();
			keys.Clear ();
			axes.Clear ();
			touches = new Touch[0];
			mousePosition = acceleration = Vector3.zero;
		}
	}

	public static class Time
	{
		internal static double now, real, sinceLoad;

		public static float timeScale { get; set; } = 1f;
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get { return (float)real; } }
		public static float timeSinceLevelLoad { get { return (float)sinceLoad; } }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory only and are never saved, unlike Unity, which keeps them on disk
		/// between runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			int v;
			return ints.TryGetValue (key, out v) ? v : defaultValue;
		}

		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName {
			get { return loadedLevel < Engine.Scenes.Length ? Engine.Scenes [loadedLevel] : ""; }
		}

		// Takes effect at the end of the frame.
		public static void LoadLevel (int index)
		{
			Engine.pendingLevel = index;
		}

		public static void LoadLevel (string name)
		{
			int index = Array.IndexOf (Engine.Scenes, name);
			if (index < 0)
				Debug.LogError ("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else
				LoadLevel (index);
		}

		public static void OpenURL (string url) { Engine.Show ("OpenURL " + url); }
	}

	public static class Screen
	{
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.Show (message == null ? "Null" : message.ToString ()); }
		/// <summary>
		/// Errors are logged exactly like plain messages, with no error level, unlike Unity.
		/// </summary>
		public static void LogError (object message) { Log (message); }
	}

	public static class Handheld
	{
		public static void Vibrate () { Engine.Show ("Vibrate"); }
	}

	public static class Gizmos
	{
		public static void DrawLine (Vector3 from, Vector3 to) { Engine.Show ("Gizmos.DrawLine " + from + " " + to); }
	}

	public static class Resources
	{
		// No resources ship with the scripts.
		public static Object Load (string path, Type systemTypeInstance) { return null; }
	}

	public static class RemoteSettings
	{
		/// <summary>
		/// Always gives defaultValue, as nothing is fetched here. Unity gives the server's value
		/// once it has been fetched.
		/// </summary>
		public static int GetInt (string key, int defaultValue) { return defaultValue; }
	}

	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject (string className) { this.className = className; }

		/// <summary>
		/// Only records the class and method: no Java code runs and the arguments are ignored,
		/// unlike Unity on Android.
		/// </summary>
		public void Call (string methodName, params object[] args) { Engine.Show ("Android " + className + "." + methodName); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }

		public T CallStatic<T> (string methodName, params object[] args)
		{
			Engine.Show ("Android " + className + "." + methodName);
			// Gives a new object of the same class name when asked for an AndroidJavaObject and
			// the default value otherwise. Unity returns the Java method's result.
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject (className) : default(T);
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute (float height) { }
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent (string customEventName) { Engine.Show ("Analytics " + customEventName); }
	}
}

// Named by the scripts' using directives only.
namespace UnityEngine.SceneManagement
{
}
