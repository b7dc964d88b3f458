// Stand-in for UnityEngine.Object: names, Unity's null check for destroyed objects, Destroy, Instantiate.
using System;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal int id = ++nextId;
		internal string objName = "";
		internal bool destroyed;
		internal bool dying;
		public HideFlags hideFlags;

		public string name
		{
			get { return this is Component c && (object)c.gameObject != null ? c.gameObject.name : objName; }
			set { if (this is Component c && (object)c.gameObject != null) c.gameObject.name = value; else objName = value; }
		}

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if ((object)a == null && (object)b == null) return true;
			if ((object)a == null) return b.destroyed;
			if ((object)b == null) return a.destroyed;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other)
		{
			if (other == null) return destroyed;
			return other is Object o && this == o;
		}
		public override int GetHashCode() { return id; }
		public override string ToString() { return destroyed ? "null" : name + " (" + GetType().FullName + ")"; }

		// Takes effect at the end of the frame (or after t seconds).
		public static void Destroy(Object obj, float t = 0f)
		{
			if (IsNull(obj)) return;
			Host.QueueDestroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (IsNull(go)) return;
			go.transform.root.gameObject.keepOnLoad = true;
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
		{
			return Clone(original, parent, worldPositionStays, null, null);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Clone(original, null, false, position, rotation);
		}

		// Every original is a prefab handle (Host.RegisterPrefab): its builder makes a fresh tree.
		static T Clone<T>(T original, Transform parent, bool stays, Vector3? pos, Quaternion? rot) where T : Object
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			// Unlike Unity, which copies the given object as it stands at run time, the clone
			// holds only what the prefab's builder makes. A component or any other original that
			// is not a GameObject is not handled here, although Unity would clone it together with
			// its object.
			GameObject srcGo = original as GameObject;
			GameObject root = null;
			Host.Build(() =>
			{
				root = srcGo.prefabBuild();
				root.name = srcGo.name + "(Clone)";
				if (parent != null) root.transform.SetParent(parent, stays);
				if (pos.HasValue) root.transform.position = pos.Value;
				if (rot.HasValue) root.transform.rotation = rot.Value;
			});
			return root as T;
		}
	}
}
