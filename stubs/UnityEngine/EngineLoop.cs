// Stand-in for the engine's host: the frame loop that runs the live objects' messages, coroutines and
// invokes, the registry of live objects, message dispatch by name, and scene loading by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public enum Phase { Update, Fixed, EndOfFrame }

		class PendingInvoke
		{
			public MonoBehaviour target;
			public string method;
			public float time;
			public float repeat;
		}

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<string> sceneOrder = new List<string>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static string pendingScene;

		// Seconds of game time that one frame advances (a setting; 1/30 s by default).
		public static float FrameTime = 1f / 30f;
		public static bool QuitRequested { get; internal set; }

		// The start registers the scenes it knows: their builder creates the scene's root objects.
		public static void RegisterScene(string name, Action build)
		{
			if (!scenes.ContainsKey(name)) sceneOrder.Add(name);
			scenes[name] = build;
		}
		internal static string SceneName(int index) { return index >= 0 && index < sceneOrder.Count ? sceneOrder[index] : null; }
		internal static int SceneIndex(string name) { return sceneOrder.IndexOf(name); }
		internal static void RequestScene(string name) { pendingScene = name; }

		// Loads a scene now: everything not kept is destroyed, then the scene's builder runs.
		public static void LoadScene(string name)
		{
			pendingScene = null;
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) go.DestroyNow();
			Application.loadedLevelName = name;
			Application.loadedLevel = SceneIndex(name);
			Time.timeSinceLevelLoadStart = Time.time;
			if (scenes.TryGetValue(name, out Action build)) build();
			else Debug.Log("Scene '" + name + "' is not known to the start: it loads empty.");
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy) Send(go, "OnLevelWasLoaded", Application.loadedLevel);
		}

		// Clears the engine's state: no live objects, time at zero.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed && go.transform.parent == null) go.DestroyNow();
			objects.Clear(); startQueue.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
			scenes.Clear(); sceneOrder.Clear();
			pendingScene = null;
			mouseTarget = null;
			Physics.contacts.Clear();
			QuitRequested = false;
			Application.loadedLevelName = "";
			Application.loadedLevel = -1;
			Time.Reset();
			Input.Reset();
		}

		// Runs frames until the given game time has passed or the program quits.
		public static void Run(float seconds)
		{
			float end = Time.time + seconds;
			while (Time.time < end && !QuitRequested) Step();
		}

		// Runs frames until the condition holds (true) or maxFrames have run (false).
		public static bool RunUntil(Func<bool> condition, int maxFrames)
		{
			for (int i = 0; i < maxFrames && !QuitRequested; i++)
			{
				if (condition()) return true;
				Step();
			}
			return condition();
		}

		// One frame: Start, the fixed steps that fit in the time passed (FixedUpdate, trigger and collision
		// messages), invokes, Update, coroutines, LateUpdate, OnGUI, end of frame, destruction.
		public static void Step()
		{
			Time.Advance(FrameTime);
			RunStarts();
			while (Time.NextFixedStep())
			{
				ForEachBehaviour("FixedUpdate");
				Physics.SendContacts();
				ResumeCoroutines(Phase.Fixed);
			}
			RunInvokes();
			SendMouseEvents();
			ForEachBehaviour("Update");
			ResumeCoroutines(Phase.Update);
			ForEachBehaviour("LateUpdate");
			// OnGUI is called once a frame here, whereas Unity may call it several times a frame,
			// once per GUI event such as layout, repaint and each input event.
			ForEachBehaviour("OnGUI");
			ResumeCoroutines(Phase.EndOfFrame);
			RunDestroys();
			if (pendingScene != null) LoadScene(pendingScene);
		}

		static GameObject mouseTarget;

		// OnMouseDown, OnMouseDrag and OnMouseUp to the collider under the mouse, as the engine sends them.
		static void SendMouseEvents()
		{
			// Only the left button and the main camera are used, and only these three messages are
			// sent; Unity also sends OnMouseEnter, OnMouseOver, OnMouseExit and OnMouseUpAsButton,
			// which no script receives here.
			if (Input.GetMouseButtonDown(0))
			{
				Camera cam = Camera.main;
				mouseTarget = cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit) ? hit.collider.gameObject : null;
				if (mouseTarget != null) Send(mouseTarget, "OnMouseDown", null);
			}
			else if (mouseTarget != null && Input.GetMouseButton(0)) Send(mouseTarget, "OnMouseDrag", null);
			if (mouseTarget != null && Input.GetMouseButtonUp(0))
			{
				Send(mouseTarget, "OnMouseUp", null);
				mouseTarget = null;
			}
		}

		static void RunStarts()
		{
			while (startQueue.Count > 0)
			{
				MonoBehaviour[] batch = startQueue.ToArray();
				startQueue.Clear();
				foreach (MonoBehaviour b in batch)
				{
					b.startQueued = false;
					if (b.started || b.destroyed || !b.enabled || !b.gameObject.activeInHierarchy) continue;
					b.started = true;
					object r = Call(b, "Start");
					if (r is System.Collections.IEnumerator routine) b.StartCoroutine(routine);
				}
			}
		}

		static void ForEachBehaviour(string message)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour b && b.started && b.enabled && !b.destroyed && go.activeInHierarchy) Call(b, message);
			}
		}

		static void ResumeCoroutines(Phase phase)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.owner.destroyed) { coroutines.Remove(co); continue; }
				if (!co.Ready(phase)) continue;
				coroutines.Remove(co);
				co.Step();
			}
		}

		static void RunInvokes()
		{
			foreach (PendingInvoke inv in invokes.ToArray())
			{
				if (!invokes.Contains(inv)) continue;
				if (inv.target.destroyed) { invokes.Remove(inv); continue; }
				if (Time.time < inv.time) continue;
				if (inv.repeat > 0f) inv.time += inv.repeat;
				else invokes.Remove(inv);
				Invoke(inv.target, inv.method, null, false);
			}
		}

		static void RunDestroys()
		{
			foreach (var pair in destroyQueue.ToArray())
			{
				if (pair.Value > Time.time) continue;
				destroyQueue.Remove(pair);
				if (!pair.Key.destroyed) pair.Key.DestroyNow();
			}
		}

		internal static void QueueStart(MonoBehaviour b) { startQueue.Add(b); }
		internal static void AddCoroutine(Coroutine c) { coroutines.Add(c); }
		internal static void RemoveCoroutine(Coroutine c) { coroutines.Remove(c); }
		internal static void QueueDestroy(Object o) { QueueDestroy(o, 0f); }
		internal static void QueueDestroy(Object o, float at) { destroyQueue.Add(new KeyValuePair<Object, float>(o, at)); }

		internal static void AddInvoke(MonoBehaviour b, string method, float time, float repeat)
		{
			invokes.Add(new PendingInvoke { target = b, method = method, time = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvokes(MonoBehaviour b, string method)
		{
			invokes.RemoveAll(i => i.target == (object)b && (method == null || i.method == method));
		}
		internal static bool IsInvoking(MonoBehaviour b, string method)
		{
			return invokes.Exists(i => i.target == (object)b && (method == null || i.method == method));
		}

		internal static void Register(GameObject go) { if (!objects.Contains(go)) objects.Add(go); }
		internal static void Unregister(GameObject go) { objects.Remove(go); }
		internal static IEnumerable<GameObject> LiveObjects()
		{
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed) yield return go;
		}

		internal static List<Object> FindAll(Type type, bool includeInactive)
		{
			var list = new List<Object>();
			foreach (GameObject go in LiveObjects())
			{
				if (!includeInactive && !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) list.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c) && !c.destroyed && (includeInactive || !(c is Behaviour b) || b.enabled)) list.Add(c);
			}
			return list;
		}

		internal static Type FindType(string name)
		{
			lock (types)
			{
				if (types.TryGetValue(name, out Type found)) return found;
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type[] all;
					try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types; }
					foreach (Type t in all)
						if (t != null && (t.FullName == name || t.Name == name) && typeof(Object).IsAssignableFrom(t)) found = t;
					if (found != null) break;
				}
				types[name] = found;
				return found;
			}
		}

		// Message dispatch: a method of that name, public or private, on this type or a base type.
		static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			lock (methods)
			{
				if (methods.TryGetValue(key, out MethodInfo m)) return m;
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
					foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.ContainsGenericParameters) { m = mi; if (mi.GetParameters().Length == 0) break; }
				methods[key] = m;
				return m;
			}
		}

		internal static object Call(MonoBehaviour b, string name) { return Invoke(b, name, null, false); }

		// Calls the named method; a thrown exception is logged and the loop goes on, as in the engine.
		internal static object Invoke(MonoBehaviour b, string name, object arg, bool rethrowMissing)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { Coerce(arg, ps[0].ParameterType) };
			try { return m.Invoke(b, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
			catch (ArgumentException e) { Debug.LogException(e); return null; }
		}

		static object Coerce(object arg, Type to)
		{
			if (arg == null) return to.IsValueType ? Activator.CreateInstance(to) : null;
			if (to.IsInstanceOfType(arg)) return arg;
			try { return to.IsEnum ? Enum.ToObject(to, arg) : Convert.ChangeType(arg, to); }
			catch (Exception) { return arg; }
		}

		// SendMessage to one object: every behaviour that has the method; false if none had it.
		internal static bool Send(GameObject go, string name, object arg)
		{
			if (go.destroyed || !go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour b) || b.destroyed) continue;
				if (FindMethod(b.GetType(), name) == null) continue;
				any = true;
				object r = Invoke(b, name, arg, false);
				if (r is System.Collections.IEnumerator routine && !b.destroyed) b.StartCoroutine(routine);
			}
			return any;
		}
	}
}
