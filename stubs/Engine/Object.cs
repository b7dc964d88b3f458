// Stand-in for UnityEngine.Object: names, Unity's null check for destroyed objects, Destroy, Instantiate, Find.
using System;
using System.Collections.Generic;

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

		public int GetInstanceID() { return id; }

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

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Host.objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				if (go is T g) return g;
				T c = go.GetComponent<T>();
				if (c != null) return c;
			}
			return null;
		}

		public static Object Instantiate(Object original) { return Instantiate<Object>(original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Instantiate<Object>(original, position, rotation); }
		public static Object Instantiate(Object original, Transform parent) { return Instantiate<Object>(original, parent); }

		public static T Instantiate<T>(T original) where T : Object { return Clone(original, null, false, null, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
		{
			return Clone(original, parent, worldPositionStays, null, null);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Clone(original, null, false, position, rotation);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			return Clone(original, parent, true, position, rotation);
		}

		static T Clone<T>(T original, Transform parent, bool stays, Vector3? pos, Quaternion? rot) where T : Object
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if ((object)srcGo == null)
			{
				Object copy = (Object)original.MemberwiseCloneObject();
				copy.objName = original.name + "(Clone)";
				copy.id = ++nextId;
				return (T)copy;
			}
			GameObject root = null;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			Host.Build(() =>
			{
				if (srcGo.prefabBuild != null)
				{
					root = srcGo.prefabBuild();
					map[srcGo] = root;
				}
				else
				{
					root = CloneTree(srcGo, map);
					foreach (KeyValuePair<Object, Object> kv in map)
						if (kv.Key is Component c && !(c is Transform)) Serialization.CopyFields(c, (Component)kv.Value, map);
				}
				root.name = srcGo.name + "(Clone)";
				if (parent != null) root.transform.SetParent(parent, stays);
				if (pos.HasValue) root.transform.position = pos.Value;
				if (rot.HasValue) root.transform.rotation = rot.Value;
			});
			if (original is GameObject) return root as T;
			if (map.TryGetValue(original, out Object mapped)) return (T)mapped;
			return root.GetComponent(original.GetType()) as T;
		}

		object MemberwiseCloneObject() { return MemberwiseClone(); }

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.activeSelfField = src.activeSelf;
			go.hideFlags = src.hideFlags;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
				if (!(c is Transform)) map[c] = go.AddComponent(c.GetType());
			foreach (Transform child in src.transform.children.ToArray())
				CloneTree(child.gameObject, map).transform.SetParent(go.transform, false);
			return go;
		}
	}
}
