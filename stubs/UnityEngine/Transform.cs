// Stand-in for the game engine's (Unity's) Transform: the hierarchy and local/world placement.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		// Setting the parent keeps the world position and rotation, as the engine does.
		public Transform parent {
			get { return parentTransform; }
			// The local scale is left as it was, so under a scaled parent the world scale changes.
			// Unity keeps the world scale as well.
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				Attach (value);
				position = p;
				rotation = r;
			}
		}

		internal void Attach (Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = value;
			if (value != null)
				value.children.Add (this);
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Vector3 TransformPoint (Vector3 p)
		{
			return position + rotation * Vector3.Scale (lossyScale, p);
		}

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 local = Quaternion.Inverse (rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3 (local.x / s.x, local.y / s.y, local.z / s.z);
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			return rotation * direction;
		}

		public Vector3 InverseTransformDirection (Vector3 direction)
		{
			return Quaternion.Inverse (rotation) * direction;
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}

		public void Translate (Vector3 translation)
		{
			position += rotation * translation;
		}

		public void LookAt (Transform target)
		{
			Vector3 direction = target.position - position;
			if (direction != Vector3.zero)
				rotation = Quaternion.LookRotation (direction);
		}

		// This transform and all below it, parents before children.
		internal IEnumerable<Transform> Tree ()
		{
			yield return this;
			foreach (Transform child in children.ToArray ())
				foreach (Transform t in child.Tree ())
					yield return t;
		}
	}
}
