// Stand-in for the Unity engine's Transform: the parent/child hierarchy with position, rotation and
// scale, local and world.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component, IEnumerable
	{
		private Transform parentTf;
		internal readonly List<Transform> children = new List<Transform>();
		private Vector3 localPos;
		private Quaternion localRot = Quaternion.identity;
		private Vector3 localScl = Vector3.one;
		private Vector3? localEulerHint;

		internal Transform() { }

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Quaternion localRotation
		{
			get { return localRot; }
			set { localRot = value; localEulerHint = null; }
		}

		public Vector3 localEulerAngles
		{
			get { return localEulerHint ?? localRot.eulerAngles; }
			set { localRot = Quaternion.Euler(value); localEulerHint = value; }
		}

		public Vector3 position
		{
			get { return parentTf == null ? localPos : parentTf.TransformPoint(localPos); }
			set { localPos = parentTf == null ? value : parentTf.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTf == null ? localRot : parentTf.rotation * localRot; }
			set { localRotation = parentTf == null ? value : Quaternion.Inverse(parentTf.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return parentTf == null ? localEulerAngles : rotation.eulerAngles; }
			set { if (parentTf == null) localEulerAngles = value; else rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale { get { return parentTf == null ? localScl : Vector3.Scale(parentTf.lossyScale, localScl); } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(Divide(local.x, s.x), Divide(local.y, s.y), Divide(local.z, s.z));
		}

		private static float Divide(float a, float b) { return Mathf.Abs(b) < 1e-6f ? 0f : a / b; }

		public Transform root { get { return parentTf == null ? this : parentTf.root; } }

		/// <summary>
		/// Setting the parent keeps the world position, rotation and scale.
		/// </summary>
		public Transform parent
		{
			get { return parentTf; }
			// Assigning the transform itself or one of its descendants is not refused here, unlike
			// Unity, which refuses such a parent.
			set
			{
				if (parentTf == value) return;
				bool was = gameObject.activeInHierarchy;
				Vector3 pos = position;
				Quaternion rot = rotation;
				Vector3 scale = lossyScale;
				if (parentTf != null) parentTf.children.Remove(this);
				parentTf = value;
				if (value != null) value.children.Add(this);
				position = pos;
				rotation = rot;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScl = new Vector3(Divide(scale.x, ps.x), Divide(scale.y, ps.y), Divide(scale.z, ps.z));
				Engine.ActivationChanged(gameObject, was);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		/// <summary>
		/// A child by name, or a descendant by a path of names.
		/// </summary>
		public Transform Find(string name)
		{
			Transform current = this;
			foreach (string part in name.Split('/'))
			{
				current = current.children.Find(c => c.name == part);
				if (current == null) return null;
			}
			return current;
		}

		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 eulerAngles) { localRotation = localRot * Quaternion.Euler(eulerAngles); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
	}
}
