// The host's side of the engine stand-in: registers scenes and prefabs, runs frames and script messages, presses keys and taps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DG.Tweening;

namespace UnityEngine
{
	public static class Host
	{
		// Seconds per frame (Time.deltaTime at timeScale 1).
		public static float Step = 0.02f;
		// Every live GameObject, all scenes and DontDestroyOnLoad, in creation order.
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		internal static readonly List<Tween> tweens = new List<Tween>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<Component> pendingAwake = new List<Component>();
		static int building;
		internal static double time;
		internal static int frameCount;
		internal static string activeScene = "";
		internal static string pendingScene;

		internal sealed class InvokeEntry
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double due;
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// Resources.Load<GameObject>(path) returns a handle; Instantiate on it calls build() for a fresh tree.
		public static void RegisterPrefab(string path, Func<GameObject> build)
		{
			Resources.prefabs[path] = new GameObject(Path.GetFileName(path), false) { prefabBuild = build };
		}

		// Runs build as a scene or prefab is built: objects made inside get Awake/OnEnable only when it ends.
		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally
			{
				building--;
				if (building == 0) FlushAwake();
			}
		}

		public static void LoadFirstScene(string name)
		{
			if (RequestScene(name)) LoadScene(name);
		}

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = Step * Time.timeScale;
			time += Time.deltaTime;
			Input.down.Clear();
			Input.down.UnionWith(Input.next);
			Input.next.Clear();

			for (bool any = true; any;)
			{
				any = false;
				foreach (MonoBehaviour mb in Live())
					if (mb.live && !mb.started) { mb.started = any = true; Message(mb, "Start"); }
			}
			// FixedUpdate runs exactly once per frame here, with the same deltaTime as Update,
			// whereas Unity runs it zero or more times per frame on its own fixed timestep.
			Each("FixedUpdate");
			Each("Update");
			RunInvokes();
			RunCoroutines();
			RunTweens();
			Each("LateUpdate");
			ProcessDestroys();
			if (pendingScene != null) LoadScene(pendingScene);
			Input.down.Clear();
		}

		public static void Run(float seconds)
		{
			int n = (int)Math.Ceiling(seconds / Step - 1e-4);
			for (int i = 0; i < n; i++) Frame();
		}

		// Input.GetKeyDown(key) is true during the next frame.
		public static void PressKey(KeyCode key) { Input.next.Add(key); }

		// A touch down and up on an active object: OnMouseDown then OnMouseUp.
		public static void Tap(GameObject go)
		{
			// No Collider or camera raycast is needed here, whereas Unity sends OnMouse messages
			// only to an object whose collider is under the pointer.
			if (go == null || !go.activeInHierarchy) return;
			go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			if (go == null || !go.activeInHierarchy) return;
			go.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
		}

		// Destroys everything at once (with OnDisable/OnDestroy) and clears all engine state but registrations;
		// PlayerPrefs and translations are read again from disk on next use.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null) DestroyTree(go);
			objects.Clear();
			pendingAwake.Clear();
			building = 0;
			destroyQueue.Clear();
			invokes.Clear();
			coroutines.Clear();
			tweens.Clear();
			Input.down.Clear();
			Input.next.Clear();
			pendingScene = null;
			activeScene = "";
			time = 0;
			frameCount = 0;
			Time.timeScale = 1f;
			Time.deltaTime = 0f;
			Application.quitRequested = false;
			Application.lastURL = null;
			I2.Loc.LocalizationManager.ResetState();
			PlayerPrefs.Reload();
		}

		internal static bool RequestScene(string name)
		{
			if (!scenes.ContainsKey(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return false;
			}
			pendingScene = name;
			return true;
		}

		static void LoadScene(string name)
		{
			pendingScene = null;
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) DestroyTree(go);
			activeScene = name;
			Build(scenes[name]);
			ProcessDestroys();
		}

		// ---- life cycle ----

		internal static void Created(Component c)
		{
			if (building > 0) { c.pending = true; pendingAwake.Add(c); }
			else Sync(c);
		}

		static void FlushAwake()
		{
			while (pendingAwake.Count > 0)
			{
				List<Component> list = pendingAwake;
				pendingAwake = new List<Component>();
				foreach (Component c in list) c.pending = false;
				foreach (Component c in list) Sync(c);
			}
		}

		// Awake on first activation, then OnEnable/OnDisable as the script's active-and-enabled state changes.
		internal static void Sync(Component c)
		{
			if (!(c is MonoBehaviour mb) || mb.pending || mb.destroyed || mb.dying || mb.go == null || mb.go.dying) return;
			bool active = mb.go.activeInHierarchy;
			if (active && !mb.awoken)
			{
				mb.awoken = true;
				Message(mb, "Awake");
				active = mb.go.activeInHierarchy;
			}
			bool should = active && mb.enabledField && mb.awoken && !mb.destroyed;
			if (should && !mb.live) { mb.live = true; Message(mb, "OnEnable"); }
			else if (!should && mb.live)
			{
				mb.live = false;
				Message(mb, "OnDisable");
				if (!mb.go.activeInHierarchy) StopCoroutines(co => co.owner == mb);
			}
		}

		internal static void SyncTree(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Component c in go.components.ToArray()) Sync(c);
			foreach (Transform child in go.transform.children.ToArray()) SyncTree(child.gameObject);
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour mb && mb.live) list.Add(mb);
			return list;
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in Live())
				if (mb.live && mb.started && !mb.destroyed) Message(mb, message);
		}

		// ---- messages ----

		static readonly Dictionary<(Type, string), MethodInfo> lifecycle = new Dictionary<(Type, string), MethodInfo>();
		static readonly Dictionary<(Type, string), List<MethodInfo>> methods = new Dictionary<(Type, string), List<MethodInfo>>();

		static List<MethodInfo> Methods(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out List<MethodInfo> list)) return list;
			list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) list.Add(m);
			return methods[(type, name)] = list;
		}

		// A method taking the argument, else one taking nothing.
		internal static MethodInfo FindMessage(Type type, string name, object arg)
		{
			MethodInfo none = null;
			foreach (MethodInfo m in Methods(type, name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) { none = none ?? m; continue; }
				Type pt = ps[0].ParameterType;
				if (arg == null ? !pt.IsValueType : pt.IsInstanceOfType(arg)) return m;
			}
			return none;
		}

		static void Message(Component c, string name)
		{
			Type t = c.GetType();
			if (!lifecycle.TryGetValue((t, name), out MethodInfo m))
			{
				m = Methods(t, name).Find(x => x.GetParameters().Length == 0);
				lifecycle[(t, name)] = m;
			}
			// The method's return value is dropped, so a Start written as an IEnumerator never
			// runs as a coroutine here, whereas Unity starts it as one.
			if (m != null) Call(c, m, null);
		}

		// Calls a script's method; an exception is logged (as Unity does) and execution goes on.
		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return null;
		}

		internal static void Callback(Action a)
		{
			try { a(); }
			catch (Exception e) { Debug.LogException(e); }
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour mb, string method, float delay)
		{
			invokes.Add(new InvokeEntry { owner = mb, method = method, due = time + Math.Max(0f, delay) });
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (!invokes.Contains(e)) continue;
				if (e.owner == null) { invokes.Remove(e); continue; }
				if (time + 1e-6 < e.due) continue;
				invokes.Remove(e);
				MethodInfo m = Methods(e.owner.GetType(), e.method).Find(x => x.GetParameters().Length == 0);
				if (m == null) Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
				else Call(e.owner, m, null);
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!mb.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = mb };
			c.stack.Push(routine);
			coroutines.Add(c);
			Resume(c);
			return c;
		}

		internal static void StopCoroutines(Predicate<Coroutine> match)
		{
			foreach (Coroutine c in coroutines.FindAll(match)) c.done = true;
			coroutines.RemoveAll(match);
		}

		static void Resume(Coroutine c)
		{
			while (!c.done)
			{
				if (c.stack.Count == 0) { c.done = true; break; }
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); c.done = true; break; }
				if (c.done) break;
				if (!more) { c.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				// Any yield value other than a nested enumerator, WaitForSeconds or an unfinished
				// Coroutine resumes on the next frame. That includes WaitForEndOfFrame, which
				// Unity resumes at the end of the current frame.
				c.waitFrame = frameCount;
				c.waitUntil = 0;
				c.waitFor = null;
				if (y is WaitForSeconds w) c.waitUntil = time + w.seconds;
				else if (y is Coroutine other && !other.done) c.waitFor = other;
				break;
			}
			if (c.done) coroutines.Remove(c);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner == null || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
				if (c.waitFor != null && !c.waitFor.done) continue;
				if (frameCount <= c.waitFrame || time + 1e-6 < c.waitUntil) continue;
				Resume(c);
			}
		}

		// ---- tweens ----

		static void RunTweens()
		{
			foreach (Tween t in tweens.ToArray())
				if (t.killed || t.Advance(Time.deltaTime)) tweens.Remove(t);
		}

		// ---- Destroy ----

		internal static void QueueDestroy(Object obj, float delay)
		{
			destroyQueue.Add(new KeyValuePair<Object, double>(obj, time + Math.Max(0f, delay)));
		}

		static void ProcessDestroys()
		{
			while (true)
			{
				List<Object> now = new List<Object>();
				destroyQueue.RemoveAll(kv =>
				{
					if (kv.Value > time + 1e-6) return false;
					now.Add(kv.Key);
					return true;
				});
				if (now.Count == 0) return;
				foreach (Object o in now) DestroyNow(o);
			}
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed || o.dying) return;
			if (o is GameObject go) { DestroyTree(go); return; }
			if (o is Transform) { Debug.LogError("Can't destroy Transform component of '" + o.name + "'."); return; }
			if (o is Component c)
			{
				c.dying = true;
				if (c is MonoBehaviour mb)
				{
					if (mb.live) { mb.live = false; Message(mb, "OnDisable"); }
					if (mb.awoken) Message(mb, "OnDestroy");
				}
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				invokes.RemoveAll(i => i.owner == c);
				StopCoroutines(co => co.owner == c);
				return;
			}
			o.destroyed = true;
		}

		static void DestroyTree(GameObject root)
		{
			if (root.destroyed || root.dying) return;
			List<GameObject> tree = new List<GameObject>();
			Collect(root, tree);
			foreach (GameObject go in tree) go.dying = true;
			foreach (GameObject go in tree)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && mb.live) { mb.live = false; Message(mb, "OnDisable"); }
			foreach (GameObject go in tree)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Message(mb, "OnDestroy");
			foreach (GameObject go in tree)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			root.transform.parent?.children.Remove(root.transform);
			objects.RemoveAll(g => g.destroyed);
			invokes.RemoveAll(i => i.owner == null);
			StopCoroutines(co => co.owner == null);
		}

		static void Collect(GameObject go, List<GameObject> tree)
		{
			tree.Add(go);
			foreach (Transform child in go.transform.children) Collect(child.gameObject, tree);
		}
	}
}
