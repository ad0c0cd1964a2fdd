// Stand-in for Unity's UnityEngine.MonoBehaviour and ExecuteInEditMode: scripts whose messages (Awake, Start,
// Update, ...) are private or public methods found by name, cached per type.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, running;
		internal Messages msgs;

		// Unity's print is static; it goes to Debug.Log.
		public static void print(object message)
		{
			Debug.Log(message);
		}

		// Awake once the object is active in the scene; OnEnable/OnDisable when running changes.
		internal void Refresh()
		{
			if (destroyed || go is null || go.destroyed) return;
			bool act = go.inScene && go.activeInHierarchy;
			if (act && !awoken)
			{
				awoken = true;
				Messages.Call(this, msgs.Awake);
				if (destroyed) return;
				act = go.inScene && go.activeInHierarchy;
			}
			bool run = act && enabledFlag && awoken;
			if (run == running) return;
			running = run;
			Messages.Call(this, run ? msgs.OnEnable : msgs.OnDisable);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	// The message methods of one script type.
	sealed class Messages
	{
		internal MethodInfo Awake, Start, Update, FixedUpdate, LateUpdate, OnGUI, OnEnable, OnDisable, OnDestroy, OnCollisionEnter;

		static readonly Dictionary<Type, Messages> byType = new Dictionary<Type, Messages>();
		static readonly Dictionary<(Type, string), MethodInfo[]> byName = new Dictionary<(Type, string), MethodInfo[]>();

		internal static Messages For(Type t)
		{
			Messages m;
			if (byType.TryGetValue(t, out m)) return m;
			m = new Messages();
			m.Awake = Pick(t, "Awake", false, null);
			m.Start = Pick(t, "Start", false, null);
			m.Update = Pick(t, "Update", false, null);
			m.FixedUpdate = Pick(t, "FixedUpdate", false, null);
			m.LateUpdate = Pick(t, "LateUpdate", false, null);
			m.OnGUI = Pick(t, "OnGUI", false, null);
			m.OnEnable = Pick(t, "OnEnable", false, null);
			m.OnDisable = Pick(t, "OnDisable", false, null);
			m.OnDestroy = Pick(t, "OnDestroy", false, null);
			m.OnCollisionEnter = Pick(t, "OnCollisionEnter", true, typeof(Collision));
			byType[t] = m;
			return m;
		}

		// Methods of that name, the script's own first, then its base classes'.
		static MethodInfo[] Named(Type t, string name)
		{
			MethodInfo[] found;
			if (byName.TryGetValue((t, name), out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type k = t; k is not null && k != typeof(MonoBehaviour); k = k.BaseType)
				foreach (MethodInfo mi in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && !mi.IsGenericMethodDefinition && mi.GetParameters().Length <= 1) list.Add(mi);
			found = list.ToArray();
			byName[(t, name)] = found;
			return found;
		}

		// With an argument, a one-parameter method taking it is preferred; else one without parameters.
		static MethodInfo Pick(Type t, string name, bool hasArg, Type argType)
		{
			MethodInfo[] ms = Named(t, name);
			if (hasArg)
				foreach (MethodInfo mi in ms)
				{
					ParameterInfo[] ps = mi.GetParameters();
					if (ps.Length == 1 && (argType is null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsAssignableFrom(argType)))
						return mi;
				}
			foreach (MethodInfo mi in ms)
				if (mi.GetParameters().Length == 0) return mi;
			return ms.Length > 0 ? ms[0] : null;
		}

		internal static void Call(MonoBehaviour b, MethodInfo m)
		{
			if (m is null) return;
			Invoke(b, m, null);
		}

		internal static void Call(MonoBehaviour b, MethodInfo m, object arg)
		{
			if (m is null) return;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 0) Invoke(b, m, null);
			else Invoke(b, m, new object[] { arg is null && ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : arg });
		}

		// SendMessage: true when the script had a method of that name.
		internal static bool Send(MonoBehaviour b, string name, object arg, bool hasArg)
		{
			MethodInfo m = Pick(b.GetType(), name, hasArg, arg is null ? null : arg.GetType());
			if (m is null) return false;
			Call(b, m, arg);
			return true;
		}

		// An exception in a script is reported (Host.Errors) and the frame goes on, as in Unity.
		static void Invoke(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try
			{
				m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Host.ReportError(e.InnerException ?? e);
			}
		}
	}
}
