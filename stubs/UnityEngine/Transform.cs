// Stand-in for the game engine (UnityEngine): the transform hierarchy.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Unlike Unity's Transform, this one cannot be walked with foreach to reach its children; only
	/// the stub's own code reaches them through children.
	/// </summary>
	public sealed class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Setting the parent keeps the world position, rotation and scale.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
				localScale = value == null ? s : Divide(s, value.lossyScale);
			}
		}
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Multiply(parentTransform.lossyScale, localScale); } }
		public int childCount { get { return children.Count; } }

		/// <summary>Turns by the Euler angles in local space.</summary>
		public void Rotate(Vector3 eulers) { localRotation = (localRotation * Quaternion.Euler(eulers)).Normalized(); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		internal void SetParent(Transform t) {
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = t;
			if (t != null) t.children.Add(this);
		}
		Vector3 TransformPoint(Vector3 p) {
			Vector3 q = localPosition + localRotation * Multiply(localScale, p);
			return parentTransform == null ? q : parentTransform.TransformPoint(q);
		}
		Vector3 InverseTransformPoint(Vector3 w) {
			if (parentTransform != null) w = parentTransform.InverseTransformPoint(w);
			return Divide(Quaternion.Inverse(localRotation) * (w - localPosition), localScale);
		}
		static Vector3 Multiply(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		static Vector3 Divide(Vector3 a, Vector3 b) { return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z); }
	}
}
