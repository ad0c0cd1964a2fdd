// Stand-in for Unity's UnityEngine.Object: naming, null-on-destroy, Destroy, Instantiate, Find and DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId = 1;
		internal int id = nextId++;
		internal bool destroyed;
		string objName = "";

		// A component's name is its GameObject's name.
		public string name
		{
			get
			{
				Component c = this as Component;
				if (c != null && c.go is not null) return c.go.objName;
				return objName;
			}
			set
			{
				Component c = this as Component;
				if (c != null && c.go is not null) c.go.objName = value ?? "";
				else objName = value ?? "";
			}
		}

		// A destroyed object compares equal to null, as in Unity.
		static bool Same(Object a, Object b)
		{
			bool an = a is null, bn = b is null;
			if (an && bn) return true;
			if (an) return b.destroyed;
			if (bn) return a.destroyed;
			return a.id == b.id;
		}

		public static bool operator ==(Object a, Object b) { return Same(a, b); }
		public static bool operator !=(Object a, Object b) { return !Same(a, b); }
		public static implicit operator bool(Object o) { return !Same(o, null); }

		public override bool Equals(object o)
		{
			if (o is not null && !(o is Object)) return false;
			return Same(this, (Object)o);
		}

		public override int GetHashCode() { return id; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// Destroy runs at the end of the frame (OnDisable, then OnDestroy); a component goes alone.
		public static void Destroy(Object obj)
		{
			if (obj is null || obj.destroyed) return;
			Scene.pendingDestroy.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			Scene.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			Component c = target as Component;
			if (c is not null) go = c.go;
			// Any object can be marked here, a child GameObject or a component on one included,
			// unlike Unity, which applies DontDestroyOnLoad only to root GameObjects.
			if (go is not null) go.keepOnLoad = true;
		}

		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Clone(original, true, position, rotation);
		}

		// Active, in-scene objects only.
		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in Scene.FindAll(type)) return o;
			return null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>(Scene.FindAll(type));
			Array arr = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
			return (Object[])arr;
		}

		internal Object ShallowCopy() { Object o = (Object)MemberwiseClone(); o.id = nextId++; return o; }
	}

	// Copies made by Instantiate: a GameObject with its children and components; serialized fields are
	// copied and references into the copied hierarchy point at the copies.
	static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static readonly Assembly engine = typeof(Object).Assembly;

		internal static Object Clone(Object original, bool posed, Vector3 position, Quaternion rotation)
		{
			if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcRoot = original as GameObject;
			if (original is Component) srcRoot = ((Component)original).go;
			if (srcRoot is null)
			{
				// An object with no GameObject gets a memberwise copy, so its reference fields,
				// such as arrays or lists, are shared with the original, whereas Unity copies
				// their serialized data.
				Object copy = original.ShallowCopy();
				copy.destroyed = false;
				copy.name = original.name + "(Clone)";
				return copy;
			}

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			Vector3 worldPos = srcRoot.transform.position;
			Quaternion worldRot = srcRoot.transform.rotation;
			GameObject root = CloneTree(srcRoot, null, map, pairs);
			root.name = srcRoot.name + "(Clone)";
			root.transform.localPosition = posed ? position : worldPos;
			root.transform.localRotation = posed ? rotation : worldRot;

			foreach (KeyValuePair<Component, Component> p in pairs)
			{
				Behaviour sb = p.Key as Behaviour;
				if (sb is not null) ((Behaviour)p.Value).enabledFlag = sb.enabledFlag;
				foreach (FieldInfo f in Fields(p.Key.GetType()))
					f.SetValue(p.Value, CopyValue(f.GetValue(p.Key), map));
			}
			// Awake (and OnEnable) on the copies.
			foreach (KeyValuePair<Component, Component> p in pairs)
			{
				MonoBehaviour mb = p.Value as MonoBehaviour;
				if (mb is not null) mb.Refresh();
			}
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject dst = new GameObject(src.name);
			dst.tag = src.tag;
			dst.layer = src.layer;
			dst.selfActive = src.selfActive;
			dst.isStatic = src.isStatic;
			Transform st = src.transform, dt = dst.transform;
			dt.lp = st.lp; dt.lr = st.lr; dt.ls = st.ls;
			if (parent is not null) { dt.parentT = parent; parent.children.Add(dt); }
			map[src] = dst;
			map[st] = dt;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				dst.Attach(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform child in st.children)
				CloneTree(child.go, dt, map, pairs);
			return dst;
		}

		// Engine components copy every field; scripts copy what Unity serializes (public or [SerializeField],
		// not readonly, not [NonSerialized], of a serializable type).
		static FieldInfo[] Fields(Type t)
		{
			FieldInfo[] result;
			if (fieldCache.TryGetValue(t, out result)) return result;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type k = t; k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component) && k != typeof(Object) && k != null; k = k.BaseType)
			{
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (k.Assembly == engine) { list.Add(f); continue; }
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!f.IsPublic && !HasAttribute(f, "SerializeField")) continue;
					if (!Serializable(f.FieldType)) continue;
					list.Add(f);
				}
			}
			result = list.ToArray();
			fieldCache[t] = result;
			return result;
		}

		static bool HasAttribute(MemberInfo m, string name)
		{
			foreach (object a in m.GetCustomAttributes(true))
				if (a.GetType().Name == name || a.GetType().Name == name + "Attribute") return true;
			return false;
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.Assembly == engine) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType;
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v is null) return null;
			Type t = v.GetType();
			if (t.IsValueType || v is string || v is Delegate) return v;
			object done;
			// A plain serializable object reached through two fields gets one shared copy here,
			// unlike Unity, whose default serialization stores such objects by value and gives
			// each field its own copy.
			if (map.TryGetValue(v, out done)) return done;
			if (v is Object) return v;
			if (t.IsArray)
			{
				Array src = (Array)v;
				Array arr = Array.CreateInstance(t.GetElementType(), src.Length);
				map[v] = arr;
				for (int i = 0; i < src.Length; i++) arr.SetValue(CopyValue(src.GetValue(i), map), i);
				return arr;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t);
				map[v] = list;
				foreach (object e in (IList)v) list.Add(CopyValue(e, map));
				return list;
			}
			if (t.Assembly == engine || (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly))
			{
				object copy = memberwise.Invoke(v, null);
				map[v] = copy;
				for (Type k = t; k != null && k != typeof(object); k = k.BaseType)
					foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(copy, CopyValue(f.GetValue(v), map));
				return copy;
			}
			return v;
		}
	}
}
