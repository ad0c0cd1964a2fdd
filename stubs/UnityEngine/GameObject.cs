// Stand-in for Unity's UnityEngine.GameObject (Unity 4 API: active, SetActiveRecursively) and the scene it lives in.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool selfActive = true;
		internal bool keepOnLoad;
		internal bool inScene = true;
		readonly Transform tr;

		/// <summary>
		/// Any string is accepted as a tag here, whereas Unity throws when a tag not defined in the
		/// project is assigned.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public bool isStatic;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			tr = new Transform();
			Attach(tr);
			Scene.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return tr; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = tr; t is not null; t = t.parentT)
					if (!t.go.selfActive) return false;
				return true;
			}
		}

		// Unity 4: reading tells whether it is active in the hierarchy; writing sets this object only.
		public bool active
		{
			get { return activeInHierarchy; }
			set
			{
				if (selfActive == value) return;
				selfActive = value;
				RefreshTree();
			}
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (GameObject g in Subtree()) g.selfActive = state;
			RefreshTree();
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb is not null)
			{
				mb.msgs = Messages.For(mb.GetType());
				Scene.behaviours.Add(mb);
			}
		}

		// This object and every descendant, parents first.
		internal List<GameObject> Subtree()
		{
			List<GameObject> list = new List<GameObject>();
			list.Add(this);
			for (int i = 0; i < list.Count; i++)
				foreach (Transform c in list[i].tr.children) list.Add(c.go);
			return list;
		}

		// Awake, OnEnable and OnDisable after a change of activity.
		internal void RefreshTree()
		{
			foreach (GameObject g in Subtree())
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb is not null) mb.Refresh();
				}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb is not null) mb.Refresh();
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		// Active objects only.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject g in Subtree())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components)
					if (!c.destroyed && c is T) list.Add((T)c);
			}
			return list.ToArray();
		}

		// Calls the method of that name (public or private) on every script of this object.
		public void SendMessage(string methodName) { Send(methodName, null, false); }
		public void SendMessage(string methodName, object value) { Send(methodName, value, true); }

		void Send(string methodName, object value, bool hasArg)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb is null || mb.destroyed) continue;
				if (Messages.Send(mb, methodName, value, hasArg)) received = true;
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// The whole name is compared as one string, so a name containing '/' is not followed as a
		/// path through parents and children as Unity does.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject g in Scene.objects)
				if (!g.destroyed && g.inScene && g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		/// <summary>
		/// An undefined or unknown tag gives an empty array in this stub, unlike Unity, which
		/// throws a UnityException.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject g in Scene.objects)
				if (!g.destroyed && g.inScene && g.tag == tag && g.activeInHierarchy) list.Add(g);
			return list.ToArray();
		}
	}

	// Every GameObject and script alive, and the destroys waiting for the end of the frame.
	static class Scene
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();

		internal static IEnumerable<Object> FindAll(Type type)
		{
			foreach (GameObject g in objects.ToArray())
			{
				if (g.destroyed || !g.inScene || !g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) yield return g;
				foreach (Component c in g.components.ToArray())
					if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
			}
		}

		internal static void FlushDestroys()
		{
			while (pendingDestroy.Count > 0)
			{
				Object[] list = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in list) DestroyNow(o);
			}
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
		}

		static void Ending(MonoBehaviour mb)
		{
			if (mb.running) { mb.running = false; Messages.Call(mb, mb.msgs.OnDisable); }
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is null || obj.destroyed) return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go is not null)
			{
				List<GameObject> tree = go.Subtree();
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour) Ending((MonoBehaviour)c);
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb is not null && mb.awoken && !mb.destroyed) Messages.Call(mb, mb.msgs.OnDestroy);
					}
				Transform p = go.transform.parentT;
				if (p is not null) { p.children.Remove(go.transform); go.transform.parentT = null; }
				foreach (GameObject g in tree)
				{
					g.destroyed = true;
					foreach (Component c in g.components) c.destroyed = true;
				}
			}
			else if (comp is not null)
			{
				if (comp is Transform) return; // Unity refuses to destroy a Transform
				MonoBehaviour mb = comp as MonoBehaviour;
				if (mb is not null)
				{
					Ending(mb);
					if (mb.awoken) Messages.Call(mb, mb.msgs.OnDestroy);
				}
				comp.destroyed = true;
				if (comp.go is not null) comp.go.components.Remove(comp);
			}
			else obj.destroyed = true;
		}

		// Silently, for Host.Reset.
		internal static void Clear()
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			pendingDestroy.Clear();
		}
	}
}
