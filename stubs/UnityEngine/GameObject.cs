// Stand-in for the engine's GameObject: components, activation, messages and look-ups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		[EngineState] internal readonly List<Component> components = new List<Component>();
		[EngineState] Transform m_Transform;
		[EngineState] internal bool inScene;
		[EngineState] internal bool keepOnLoad;
		bool m_ActiveSelf = true;
		string m_Tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (Type t in components) AddComponent(t);
		}

		internal GameObject(string name, bool live)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.Attach(this);
			this.components.Add(m_Transform);
			if (live) { inScene = true; EngineLoop.Register(this); }
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_Transform; } }
		/// <summary>
		/// Any int is kept as the layer here, whereas Unity accepts only layers 0 to 31 and logs an
		/// error for any other value.
		/// </summary>
		public int layer { get; set; }
		public bool isStatic { get; set; }
		/// <summary>
		/// Any string is accepted as a tag here, whereas Unity throws when the tag is not defined
		/// in its tag list.
		/// </summary>
		public string tag { get { return m_Tag; } set { m_Tag = value; } }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get { return m_ActiveSelf && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public bool CompareTag(string tag) { return m_Tag == tag; }

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			ChangeActivation(() => m_ActiveSelf = value);
		}
		public void SetActiveRecursively(bool state)
		{
			foreach (Transform t in m_Transform.GetComponentsInChildren<Transform>(true)) t.gameObject.SetActive(state);
		}

		// Runs change, then sends OnEnable/Awake or OnDisable to every behaviour whose activity changed.
		internal void ChangeActivation(Action change)
		{
			var before = new List<KeyValuePair<GameObject, bool>>();
			foreach (GameObject go in Hierarchy()) before.Add(new KeyValuePair<GameObject, bool>(go, go.activeInHierarchy));
			change();
			if (!inScene) return;
			foreach (var pair in before)
			{
				bool now = pair.Key.activeInHierarchy;
				if (now == pair.Value) continue;
				foreach (Component c in pair.Key.components.ToArray())
				{
					if (!(c is MonoBehaviour b)) continue;
					if (now) b.Activate(); else b.Deactivate();
				}
			}
		}

		internal IEnumerable<GameObject> Hierarchy()
		{
			yield return this;
			foreach (Transform child in m_Transform.children.ToArray())
				foreach (GameObject go in child.gameObject.Hierarchy()) yield return go;
		}

		// Components.
		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
					if (t != null && GetComponent(t) == null) AddComponent(t);
			if (componentType == typeof(Transform)) return m_Transform;
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.Attach(this);
			components.Add(c);
			if (inScene && c is MonoBehaviour b && activeInHierarchy) b.Activate();
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className)
		{
			Type t = EngineLoop.FindType(className);
			return t == null ? null : AddComponent(t);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}
		public Component[] GetComponents(Type type) { return components.FindAll(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }
		public T[] GetComponents<T>() { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c); }
		public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }

		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			foreach (GameObject go in Hierarchy())
			{
				if (!includeInactive && !go.activeInHierarchy) continue;
				Component c = go.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			var list = new List<Component>();
			foreach (GameObject go in Hierarchy())
				if (includeInactive || go.activeInHierarchy) list.AddRange(go.GetComponents(type));
			return list.ToArray();
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c); }
		public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { result.Clear(); result.AddRange(GetComponentsInChildren<T>(includeInactive)); }
		public Component GetComponentInParent(Type type)
		{
			// Inactive objects are searched here too, whereas Unity's GetComponentInParent without
			// an includeInactive argument returns only components on active objects.
			for (Transform t = m_Transform; t != null; t = t.parent)
			{
				Component c = t.gameObject.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}
		public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
		public Component[] GetComponentsInParent(Type type, bool includeInactive = false)
		{
			var list = new List<Component>();
			for (Transform t = m_Transform; t != null; t = t.parent)
				if (includeInactive || t.gameObject.activeInHierarchy) list.AddRange(t.gameObject.GetComponents(type));
			return list.ToArray();
		}
		public T[] GetComponentsInParent<T>(bool includeInactive = false) { return Array.ConvertAll(GetComponentsInParent(typeof(T), includeInactive), c => (T)(object)c); }

		// Messages.
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!EngineLoop.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver && activeInHierarchy)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			bool any = false;
			foreach (GameObject go in new List<GameObject>(Hierarchy())) any |= EngineLoop.Send(go, methodName, parameter);
			if (!any && options == SendMessageOptions.RequireReceiver && activeInHierarchy)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}
		public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool any = false;
			for (Transform t = m_Transform; t != null; t = t.parent) any |= EngineLoop.Send(t.gameObject, methodName, value);
			if (!any && options == SendMessageOptions.RequireReceiver && activeInHierarchy)
				Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
		}

		// Look-ups over the live scene (active objects only).
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			if (name.Contains("/"))
			{
				string path = name.TrimStart('/');
				int slash = path.IndexOf('/');
				string rootName = slash < 0 ? path : path.Substring(0, slash);
				foreach (GameObject go in EngineLoop.LiveObjects())
				{
					if (go.transform.parent != null || go.name != rootName || !go.activeInHierarchy) continue;
					if (slash < 0) return go;
					Transform t = go.transform.Find(path.Substring(slash + 1));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			foreach (GameObject go in EngineLoop.LiveObjects()) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		/// <summary>
		/// Here and in FindGameObjectsWithTag, a tag that is not defined just finds nothing,
		/// whereas Unity throws when the tag is not defined.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in EngineLoop.LiveObjects()) if (go.m_Tag == tag && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var list = new List<GameObject>();
			foreach (GameObject go in EngineLoop.LiveObjects()) if (go.m_Tag == tag && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}

		// Shortcuts of the older engine API.
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		// A copy of this hierarchy outside the scene; map receives each original and its copy.
		internal GameObject CloneHierarchy(Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name, false);
			copy.m_ActiveSelf = m_ActiveSelf;
			copy.m_Tag = m_Tag;
			copy.layer = layer;
			map[this] = copy;
			Transform t = copy.m_Transform;
			t.localPosition = m_Transform.localPosition;
			t.localRotation = m_Transform.localRotation;
			t.localScale = m_Transform.localScale;
			map[m_Transform] = t;
			foreach (Component c in components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = c.CloneComponent();
				cc.Attach(copy);
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in m_Transform.children)
				child.gameObject.CloneHierarchy(map).m_Transform.SetParent(t, false);
			return copy;
		}

		// Brings an off-scene hierarchy (a clone, or a prefab being built) into the scene and wakes it.
		internal void AttachToScene()
		{
			var all = new List<GameObject>(Hierarchy());
			foreach (GameObject go in all) { go.inScene = true; EngineLoop.Register(go); }
			foreach (GameObject go in all)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour b && !b.destroyed) b.Activate();
			}
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			foreach (Transform child in m_Transform.children.ToArray()) child.gameObject.DestroyNow();
			bool wasActive = activeInHierarchy;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b) b.Teardown(wasActive && inScene);
			foreach (Component c in components) c.destroyed = true;
			if (m_Transform.parent != null) m_Transform.parent.children.Remove(m_Transform);
			m_Transform.parentTransform = null;
			EngineLoop.Unregister(this);
			destroyed = true;
		}
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
}
