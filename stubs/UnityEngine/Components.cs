// Stand-in for the game engine's (Unity's) camera, sound, animation, renderers and assets.
// Nothing is drawn or heard: these keep the state the scripts set and read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// The enabled camera on an active object tagged "MainCamera".
		public static Camera main {
			get {
				return Engine.Active ().Where (go => go.tag == "MainCamera")
					.Select (go => go.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled);
			}
		}

		float HalfHeight { get { return (float)System.Math.Tan (fieldOfView * System.Math.PI / 360.0); } }

		// Screen pixels and depth (z) to the world, along the camera's forward axis.
		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			float h = HalfHeight;
			Vector3 local = new Vector3 ((p.x / Screen.width * 2f - 1f) * h * aspect * p.z, (p.y / Screen.height * 2f - 1f) * h * p.z, p.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			float h = HalfHeight;
			Vector3 local = Quaternion.Inverse (transform.rotation) * (p - transform.position);
			return new Vector3 ((local.x / (local.z * h * aspect) + 1f) / 2f * Screen.width, (local.y / (local.z * h) + 1f) / 2f * Screen.height, local.z);
		}

		public Ray ScreenPointToRay (Vector3 p)
		{
			Vector3 near = ScreenToWorldPoint (new Vector3 (p.x, p.y, nearClipPlane));
			return new Ray (near, near - transform.position);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioListener : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		double playsAt = double.PositiveInfinity;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public AudioRolloffMode rolloffMode { get; set; }

		/// <summary>
		/// Turns true once a PlayDelayed delay has passed and stays true until Stop, whatever the
		/// clip's length, while Unity's isPlaying turns false when a clip that does not loop ends.
		/// </summary>
		public bool isPlaying { get { return Time.real >= playsAt; } }

		public void PlayOneShot (AudioClip clip)
		{
			Engine.Show ("PlayOneShot " + (clip ? clip.name : "null"));
		}

		public void PlayDelayed (float delay)
		{
			playsAt = Time.real + delay;
		}

		public void Stop ()
		{
			playsAt = double.PositiveInfinity;
		}
	}

	public class AnimationState
	{
		public float length { get; set; }
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		string playing;

		public AnimationState this [string clip] {
			get {
				AnimationState s;
				if (!states.TryGetValue (clip, out s))
					states [clip] = s = new AnimationState ();
				return s;
			}
		}

		/// <summary>
		/// Returns true for any name, even one with no clip, where Unity returns false when the
		/// animation cannot be played.
		/// </summary>
		public bool Play (string clip)
		{
			playing = clip;
			return true;
		}

		public void CrossFade (string clip)
		{
			playing = clip;
		}

		public void Stop (string clip)
		{
			if (playing == clip)
				playing = null;
		}

		public bool IsPlaying (string clip)
		{
			return playing == clip;
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Sprite : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class Material : Object
	{
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
	}
}
