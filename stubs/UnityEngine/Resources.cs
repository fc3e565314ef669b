// Stand-in for the engine's Resources: text assets and plain prefabs from the project's Resources
// folders, and a blank placeholder for missing art, sound and fonts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly string[] TextExtensions = { ".txt", ".xml", ".json", ".bytes", ".csv", ".html", ".htm", ".yaml" };
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static List<string> roots;

		// The Resources folders: UNITY_RESOURCES (paths separated by the system's separator), else the
		// project's own, found above the running program.
		public static List<string> Roots
		{
			get
			{
				if (roots != null) return roots;
				roots = new List<string>();
				string setting = Environment.GetEnvironmentVariable("UNITY_RESOURCES");
				if (!string.IsNullOrEmpty(setting)) roots.AddRange(setting.Split(Path.PathSeparator));
				else
				{
					foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
					{
						for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
						{
							if (!Directory.Exists(Path.Combine(d.FullName, "002_Ralnerel"))) continue;
							foreach (string part in new[] { "002_Ralnerel", "001_part" }) roots.Add(Path.Combine(d.FullName, part, "Resources"));
							return roots;
						}
					}
				}
				return roots;
			}
		}

		public static Object Load(string path) { return Load(path, null); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance;
			foreach (string root in Roots)
			{
				string file = Path.Combine(root, path);
				if ((type == null || typeof(GameObject) == type || typeof(Component).IsAssignableFrom(type)) && File.Exists(file + ".prefab"))
				{
					GameObject prefab = LoadPrefab(path, file + ".prefab");
					return type == null || type == typeof(GameObject) ? prefab : prefab.GetComponent(type);
				}
				if (type == null || type == typeof(TextAsset) || type == typeof(Object))
					foreach (string ext in TextExtensions)
						if (File.Exists(file + ext))
							return new TextAsset(File.ReadAllBytes(file + ext)) { name = Path.GetFileName(path) };
			}
			if (type == null || type == typeof(Texture) || type == typeof(Texture2D)) return new Texture2D(2, 2) { name = Path.GetFileName(path) };
			if (type == typeof(AudioClip)) return new AudioClip { name = Path.GetFileName(path) };
			if (type == typeof(Font)) return new Font(Path.GetFileName(path));
			if (type == typeof(Material)) return new Material((Shader)null) { name = Path.GetFileName(path) };
			return null;
		}

		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
		public static Object[] LoadAll(string path, Type type)
		{
			var list = new List<Object>();
			var seen = new HashSet<string>();
			foreach (string root in Roots)
			{
				string dir = Path.Combine(root, path);
				if (!Directory.Exists(dir)) continue;
				foreach (string f in Directory.GetFiles(dir))
				{
					string name = Path.Combine(path, Path.GetFileNameWithoutExtension(f));
					if (!seen.Add(name)) continue;
					Object o = Load(name, type == typeof(Object) ? null : type);
					if (o != null) list.Add(o);
				}
			}
			return list.ToArray();
		}
		public static T[] LoadAll<T>(string path) where T : Object { return Array.ConvertAll(LoadAll(path, typeof(T)), o => (T)o); }

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(true); }
		public static void UnloadAsset(Object assetToUnload) { }

		static GameObject LoadPrefab(string path, string file)
		{
			if (prefabs.TryGetValue(file, out GameObject cached) && cached != null) return cached;
			GameObject prefab = Prefab.Build(Path.GetFileName(path), File.ReadAllText(file));
			prefabs[file] = prefab;
			return prefab;
		}
	}

	// The plain prefab form: one line an object, "<path under the root, or . for the root>: <Behaviour>[, ...]".
	// The built hierarchy stays outside the scene until it is instantiated. Each serialized reference field
	// (public or [SerializeField], of a component or GameObject type) that is still empty gets a blank child
	// object of that type, named after the field (a child of that name already written is used); a
	// serialized array or list gets the children of a written child of its name (over its initial value), or, when
	// still unset, none.
	// A line "<path>: <Behaviour>.<field> = <path>[, ...]" sets that serialized array to the objects at those paths
	// (a single reference field to the object at one path), or, for an array of numbers or vectors, to those values
	// (a vector's numbers separated by spaces); "<Behaviour>.<field> = <value>" sets a number, flag or enum field.
	// A string array's items are the children's names; a serialized string is never null; a field the scene leaves
	// empty is written "<path>: -".
	public static class Prefab
	{
		const int FillDepth = 3;

		public static GameObject Build(string name, string text)
		{
			var root = new GameObject(name, false);
			var arrays = new List<KeyValuePair<GameObject, string>>();
			var unset = new List<GameObject>();
			foreach (string raw in text.Split('\n'))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				int colon = line.IndexOf(':');
				string path = (colon < 0 ? line : line.Substring(0, colon)).Trim();
				GameObject go = path == "." ? root : Child(root, path);
				if (colon < 0) continue;
				if (line.Substring(colon + 1).Trim() == "-") { unset.Add(go); continue; }
				if (line.IndexOf('=') > colon) { arrays.Add(new KeyValuePair<GameObject, string>(go, line.Substring(colon + 1))); continue; }
				foreach (string b in line.Substring(colon + 1).Split(','))
				{
					string typeName = b.Trim();
					if (typeName.Length == 0) continue;
					Type type = EngineLoop.FindType(typeName);
					if (type == null) throw new InvalidOperationException("Prefab " + name + ": no behaviour named " + typeName);
					if (go.GetComponent(type) == null || type != typeof(Transform)) go.AddComponent(type);
				}
			}
			foreach (KeyValuePair<GameObject, string> a in arrays) SetArray(root, a.Key, a.Value);
			Fill(root);
			foreach (GameObject go in unset) Object.DestroyImmediate(go);
			return root;
		}

		static void SetArray(GameObject root, GameObject go, string spec)
		{
			string[] sides = spec.Split('=');
			string[] target = sides[0].Trim().Split('.');
			Component owner = go.GetComponent(EngineLoop.FindType(target[0]));
			FieldInfo f = owner.GetType().GetField(target[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (!f.FieldType.IsArray && f.FieldType != typeof(GameObject) && !typeof(Component).IsAssignableFrom(f.FieldType)) { f.SetValue(owner, Value(f.FieldType, sides[1].Trim())); return; }
			Type et = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			string[] paths = sides[1].Split(',');
			Array array = Array.CreateInstance(et, paths.Length);
			for (int i = 0; i < paths.Length; i++)
			{
				if (et != typeof(GameObject) && !typeof(Component).IsAssignableFrom(et)) { array.SetValue(Value(et, paths[i].Trim()), i); continue; }
				GameObject e = Child(root, paths[i].Trim());
				array.SetValue(et == typeof(GameObject) ? (object)e : e.GetComponent(et) ?? e.AddComponent(et), i);
			}
			f.SetValue(owner, f.FieldType.IsArray ? array : array.GetValue(0));
		}

		// A plain value: a number, flag, text or enum name, or a vector's numbers separated by spaces.
		static object Value(Type type, string text)
		{
			if (type.IsEnum) return Enum.Parse(type, text);
			if (type.IsPrimitive || type == typeof(string)) return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
			return Activator.CreateInstance(type, Array.ConvertAll(text.Split(' ', StringSplitOptions.RemoveEmptyEntries), n => (object)float.Parse(n, CultureInfo.InvariantCulture)));
		}

		static GameObject Child(GameObject root, string path)
		{
			Transform t = root.transform;
			foreach (string part in path.Split('/'))
			{
				Transform next = t.Find(part);
				if (next == null)
				{
					next = new GameObject(part, false).transform;
					next.SetParent(t, false);
				}
				t = next;
			}
			return t.gameObject;
		}

		// Gives every empty serialized reference field in the hierarchy a blank object of its type.
		public static void Fill(GameObject root)
		{
			foreach (Component c in root.GetComponentsInChildren<Component>(true)) FillFields(c, 1);
		}

		static void FillFields(Component owner, int depth)
		{
			if (owner is Transform) return;
			for (Type type = owner.GetType(); type != null && type.Assembly != typeof(Object).Assembly; type = type.BaseType)
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.IsNotSerialized || f.IsInitOnly) continue;
					Type ft = f.FieldType;
					// A serialized string is never null.
					if (ft == typeof(string) && f.GetValue(owner) == null) { f.SetValue(owner, string.Empty); continue; }
					// A serialized array or list the scene leaves unset is empty, never null; one of objects
					// holds the children of a written child named after the field, in order.
					bool isList = ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>);
					if ((ft.IsArray || isList) && (f.GetValue(owner) == null || owner.transform.Find(f.Name) != null))
					{
						Type et = isList ? ft.GetGenericArguments()[0] : ft.GetElementType();
						Transform list = et == typeof(string) || et == typeof(GameObject) || typeof(Component).IsAssignableFrom(et) ? owner.transform.Find(f.Name) : null;
						Array items = Array.CreateInstance(et, list == null ? 0 : list.childCount);
						for (int i = 0; i < items.Length; i++)
						{
							GameObject item = list.GetChild(i).gameObject;
							items.SetValue(et == typeof(string) ? item.name : et == typeof(GameObject) ? item : (object)(item.GetComponent(et) ?? item.AddComponent(et)), i);
						}
						f.SetValue(owner, isList ? Activator.CreateInstance(ft, items) : items);
						continue;
					}
					if (ft != typeof(GameObject) && !typeof(Component).IsAssignableFrom(ft)) continue;
					if (f.GetValue(owner) as Object != null) continue;
					if (ft.IsAbstract || ft == typeof(Component) || ft.IsAssignableFrom(owner.GetType())) continue;
					Transform named = owner.transform.Find(f.Name);
					GameObject go = named != null ? named.gameObject : new GameObject(f.Name, false);
					if (named == null) go.transform.SetParent(owner.transform, false);
					if (named == null && owner.gameObject.inScene) go.AttachToScene();
					if (ft == typeof(GameObject)) { f.SetValue(owner, go); continue; }
					Component c = ft == typeof(Transform) ? go.transform : go.GetComponent(ft) ?? go.AddComponent(ft);
					f.SetValue(owner, c);
					if (depth < FillDepth) FillFields(c, depth + 1);
				}
			}
		}

		// Builds a hierarchy from the plain form and brings it into the scene: how the start lays out a scene.
		public static GameObject Spawn(string name, string text)
		{
			GameObject go = Build(name, text);
			go.AttachToScene();
			return go;
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] data;
		public TextAsset() : this(new byte[0]) { }
		public TextAsset(string text) : this(System.Text.Encoding.UTF8.GetBytes(text ?? "")) { }
		internal TextAsset(byte[] data) { this.data = data; }
		public string text
		{
			get
			{
				int start = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
				return System.Text.Encoding.UTF8.GetString(data, start, data.Length - start);
			}
		}
		public byte[] bytes { get { return data; } }
		public override string ToString() { return text; }
	}
}
