// Stand-in for Unity's Transform: a hierarchy of local position, rotation and scale.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform parentRaw;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		Quaternion localRot = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Quaternion localRotation { get { return localRot; } set { localRot = value.Normal(); } }

		public Transform parent
		{
			get { return parentRaw; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if (parentRaw) parentRaw.children.Remove(this);
				parentRaw = value;
				if (value) value.children.Add(this);
				if (value && value.gameObject.isPrefab) MakePrefab();
				position = p; rotation = r;
				Vector3 ps = value ? value.lossyScale : Vector3.one;
				localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
		}
		// A child given to a prefab becomes part of it.
		void MakePrefab()
		{
			gameObject.isPrefab = true;
			Runtime.objects.Remove(gameObject);
			Runtime.behaviours.RemoveAll(b => b.gameObject == gameObject);
			foreach (Transform c in children) c.MakePrefab();
		}

		static float Div(float a, float b) { return Math.Abs(b) < 1e-6f ? a : a / b; }

		public Transform root { get { return parentRaw ? parentRaw.root : this; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Vector3 lossyScale
		{
			get { return parentRaw ? Vector3.Scale(parentRaw.lossyScale, localScale) : localScale; }
		}

		public Vector3 position
		{
			get { return parentRaw ? parentRaw.TransformPoint(localPosition) : localPosition; }
			set { localPosition = parentRaw ? parentRaw.InverseTransformPoint(value) : value; }
		}

		public Quaternion rotation
		{
			get { return parentRaw ? parentRaw.rotation * localRot : localRot; }
			set { localRotation = parentRaw ? Quaternion.Inverse(parentRaw.rotation) * value : value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>
		/// The world point is built from the world position, the world rotation and a per-axis
		/// product of scales, so under a rotated parent with uneven scale it leaves out the shear
		/// that Unity's full matrix chain gives.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(Div(l.x, s.x), Div(l.y, s.y), Div(l.z, s.z));
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public Matrix4x4 localToWorldMatrix { get { return Matrix4x4.TRS(position, rotation, lossyScale); } }

		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Rotate(Vector3 eulerAngles) { localRotation = localRot * Quaternion.Euler(eulerAngles); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
		public void LookAt(Transform target) { LookAt(target.position); }

		// A path of child names separated by "/".
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (!c.destroyed && c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }
	}
}
