// Stand-in for UnityEngine.Transform: hierarchy, position, scale and Euler-angle rotation (no rotation in position math).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World = 0, Self = 1 }

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentField;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform() { }

		public Transform parent
		{
			get { return parentField; }
		}
		public Transform root { get { Transform t = this; while (t.parentField != null) t = t.parentField; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentField) return;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			parentField?.children.Remove(this);
			parentField = p;
			p?.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			if (gameObject != null) Host.SyncTree(gameObject);
		}

		static float Div(float a, float b) { return b == 0f ? a : a / b; }

		public Vector3 position
		{
			get { return parentField == null ? localPosition : parentField.position + Vector3.Scale(parentField.lossyScale, localPosition); }
			set
			{
				if (parentField == null) { localPosition = value; return; }
				Vector3 d = value - parentField.position, s = parentField.lossyScale;
				localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
			}
		}
		public Vector3 lossyScale
		{
			get { return parentField == null ? localScale : Vector3.Scale(parentField.lossyScale, localScale); }
		}
		public Quaternion rotation
		{
			// Parent and local rotations combine by adding Euler angles. This agrees with Unity's
			// quaternion product only when both rotations turn about one shared axis, for example
			// both purely about z.
			get { return parentField == null ? localRotation : Quaternion.Euler(parentField.rotation.raw + localRotation.raw); }
			set { localRotation = parentField == null ? value : Quaternion.Euler(value.raw - parentField.rotation.raw); }
		}
		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
		}
		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
		}

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self) localRotation = Quaternion.Euler(localRotation.raw + eulers);
			else rotation = Quaternion.Euler(rotation.raw + eulers);
		}
	}
}
