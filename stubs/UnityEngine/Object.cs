// Stand-in for the engine's Object: identity, destruction, cloning and look-ups over the live scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextInstanceId = 1;
		int instanceId = nextInstanceId++;
		string objectName = "";
		internal bool destroyed;
		internal bool destroyQueued;

		public HideFlags hideFlags { get; set; }

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value ?? ""; }
		}

		public int GetInstanceID() { return instanceId; }

		public override int GetHashCode() { return instanceId; }
		public override bool Equals(object other) { return other is Object o ? this == o : (other == null && destroyed); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// A copy made by Instantiate takes its own copies of the state it changes in place.
		internal virtual void CopyOwnState() { }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			bool xn = IsNull(x), yn = IsNull(y);
			if (xn || yn) return xn && yn;
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object exists) { return !IsNull(exists); }

		// Destruction: at the end of the frame, or after t seconds.
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			if (t <= 0f) { obj.destroyQueued = true; EngineLoop.QueueDestroy(obj); }
			else EngineLoop.QueueDestroy(obj, Time.time + t);
		}
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }
		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) obj.DestroyNow(); }
		/// <summary>
		/// The allowDestroyingAssets flag is ignored here and the object is destroyed at once
		/// whatever it is, whereas Unity refuses to destroy an asset unless that flag is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { DestroyImmediate(obj); }

		internal virtual void DestroyNow() { destroyed = true; }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		// Cloning: the hierarchy and its components, references inside the copy pointing into the copy.
		public static Object Instantiate(Object original) { return Clone(original, null, false, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, null, false, position, rotation); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Clone(original, parent, false, position, rotation); }
		public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false, null, null); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Clone(original, parent, instantiateInWorldSpace, null, null); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, null, false, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Clone(original, parent, false, position, rotation); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false, null, null); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Clone(original, parent, worldPositionStays, null, null); }

		static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				// The fields are copied by MemberwiseClone, so any reference-typed field still
				// points at the original's object unless an override of CopyOwnState replaces it.
				// Unity copies the object's serialized data instead.
				Object copy = (Object)original.MemberwiseClone();
				copy.instanceId = nextInstanceId++;
				copy.name = original.name + "(Clone)";
				copy.CopyOwnState();
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = source.CloneHierarchy(map);
			clone.name = source.name + "(Clone)";
			Transform t = clone.transform;
			Vector3 worldPos = source.transform.position;
			Quaternion worldRot = source.transform.rotation;
			if (parent != null) t.SetParent(parent, worldStays);
			if (position.HasValue) t.position = position.Value;
			if (rotation.HasValue) t.rotation = rotation.Value;
			foreach (var pair in map) RemapFields(pair.Value, map);
			clone.AttachToScene();
			return original is GameObject ? clone : map[original];
		}

		static void RemapFields(Object copy, Dictionary<Object, Object> map)
		{
			for (Type type = copy.GetType(); type != null && type != typeof(Object); type = type.BaseType)
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(EngineStateAttribute), false)) continue;
					object value = f.GetValue(copy);
					object mapped = Remap(value, map);
					if (!ReferenceEquals(mapped, value)) f.SetValue(copy, mapped);
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object c) ? c : value;
			if (value is Array array && !(value is string))
			{
				Array copy = (Array)array.Clone();
				if (!array.GetType().GetElementType().IsPrimitive)
					for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			// Any other value, such as an instance of a nested serializable class, is returned
			// unchanged, so the clone shares it with the original. Unity gives the clone its own
			// copy of such nested data.
			return value;
		}

		// Look-ups over the live scene.
		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in EngineLoop.FindAll(type, false)) return o;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(Type type) { return EngineLoop.FindAll(type, false).ToArray(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return EngineLoop.FindAll(typeof(T), false).ConvertAll(o => (T)o).ToArray(); }
	}

	// Marks the engine's own bookkeeping fields, which a clone never copies over.
	[AttributeUsage(AttributeTargets.Field)]
	internal sealed class EngineStateAttribute : Attribute { }

	[Flags]
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }
}
