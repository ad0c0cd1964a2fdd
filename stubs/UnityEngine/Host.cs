// Stand-in for the Unity player's main loop: runs frames of the scene built in code, feeds input, delivers
// queued UnitySendMessage calls and collisions, and resets everything between runs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public static event Action OnReset;

		// Every Debug.Log / print line (LogError too).
		public static readonly List<string> Log = new List<string>();

		// Every exception a script threw while called by the engine (the frame went on, as in Unity).
		public static readonly List<Exception> Errors = new List<Exception>();

		static readonly Queue<(string obj, string method, string arg)> messages = new Queue<(string, string, string)>();
		static readonly List<MonoBehaviour> snapshot = new List<MonoBehaviour>();
		static double fixedAccum;
		static bool inFrame;

		internal static void ReportError(Exception e)
		{
			Errors.Add(e);
			Console.Error.WriteLine(e);
		}

		// Destroys every object (kept ones and prefabs too) and clears the engine's state.
		public static void Reset()
		{
			Scene.Clear();
			PlayerPrefs.values.Clear();
			Time.Reset();
			Input.Reset();
			Screen.Reset();
			Application.Reset();
			messages.Clear();
			Log.Clear();
			Errors.Clear();
			fixedAccum = 0;
			if (OnReset != null) OnReset();
		}

		public static void Frame(float deltaTime = 1f / 60f)
		{
			if (inFrame) throw new InvalidOperationException("Host.Frame called from inside a frame");
			inFrame = true;
			try
			{
				Time.Advance(deltaTime);
				Input.BeginFrame();

				for (int n = messages.Count; n > 0; n--)
				{
					var m = messages.Dequeue();
					GameObject target = GameObject.Find(m.obj);
					if (target is not null) target.SendMessage(m.method, m.arg);
					else Debug.LogError("UnitySendMessage: no object named " + m.obj);
				}

				Take();
				foreach (MonoBehaviour b in snapshot)
					if (!b.started && b.running && !b.destroyed && b.go.inScene)
					{
						b.started = true;
						Messages.Call(b, b.msgs.Start);
					}

				fixedAccum += Time.deltaTime;
				while (Time.fixedDeltaTime > 0f && fixedAccum >= Time.fixedDeltaTime - 1e-6)
				{
					fixedAccum -= Time.fixedDeltaTime;
					Time.inFixed = true;
					try { Pass(b => b.msgs.FixedUpdate); }
					finally { Time.inFixed = false; }
				}
				Pass(b => b.msgs.Update);
				Pass(b => b.msgs.LateUpdate);
				GUI.Drawn.Clear();
				Pass(b => b.msgs.OnGUI);

				Scene.FlushDestroys();
				if (Application.pendingLevel != null) LoadLevelNow();
			}
			finally
			{
				Input.EndFrame();
				inFrame = false;
			}
		}

		static void Take()
		{
			snapshot.Clear();
			snapshot.AddRange(Scene.behaviours);
		}

		static void Pass(Func<MonoBehaviour, System.Reflection.MethodInfo> which)
		{
			Take();
			foreach (MonoBehaviour b in snapshot)
			{
				if (!b.started || !b.running || b.destroyed || !b.go.inScene) continue;
				Messages.Call(b, which(b));
			}
		}

		// Every in-scene object not kept by DontDestroyOnLoad (itself or an ancestor) goes.
		static void LoadLevelNow()
		{
			string level = Application.pendingLevel;
			Application.pendingLevel = null;
			foreach (GameObject g in Scene.objects.ToArray())
			{
				if (g.destroyed || !g.inScene || g.transform.parentT is not null) continue;
				if (!g.keepOnLoad) Scene.DestroyNow(g);
			}
			Scene.FlushDestroys();
			Application.loadedLevelName = level;
		}

		public static void Run(float seconds, float deltaTime = 1f / 60f)
		{
			int frames = (int)Math.Ceiling(seconds / deltaTime - 1e-4);
			for (int i = 0; i < frames; i++) Frame(deltaTime);
		}

		// Frames until done() holds (checked before each frame) or maxSeconds have run; whether it held.
		public static bool RunUntil(Func<bool> done, float maxSeconds = 60f, float deltaTime = 1f / 60f)
		{
			double t = 0;
			while (true)
			{
				if (done()) return true;
				if (t >= maxSeconds - 1e-6) return false;
				Frame(deltaTime);
				t += deltaTime;
			}
		}

		// A tap at (x, y), origin bottom-left, for the next frame: mouse button 0 down and one touch Began.
		public static void Click(float x, float y) { Input.Click(x, y); }

		// A key down (and held) for the next frame.
		public static void Press(KeyCode key) { Input.Press(key); }

		// OnCollisionEnter(Collision) on every script of target (disabled ones too, as in Unity).
		public static void Collide(GameObject target, GameObject other)
		{
			if (target is null || target.destroyed || !target.activeInHierarchy) return;
			Collision c = new Collision(other);
			foreach (Component comp in target.components.ToArray())
			{
				MonoBehaviour mb = comp as MonoBehaviour;
				if (mb is not null && !mb.destroyed && mb.awoken) Messages.Call(mb, mb.msgs.OnCollisionEnter, c);
			}
		}

		// UnityPlayer.UnitySendMessage: GameObject.Find(objectName).SendMessage(method, arg) next frame.
		public static void QueueMessage(string objectName, string method, string arg)
		{
			messages.Enqueue((objectName, method, arg));
		}

		// Takes go and its children out of the running scene, to be copied by Instantiate.
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in go.Subtree()) g.inScene = false;
			return go;
		}
	}
}
