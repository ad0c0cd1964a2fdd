// Stand-in for Unity's Android bridge (AndroidJNI, AndroidJavaObject, AndroidJavaClass): "Java" classes are the C# classes of stubs/Android, called by reflection.
using System;
using System.Reflection;

namespace UnityEngine
{
	public static class AndroidJNI
	{
		public static int AttachCurrentThread() { return 0; }
	}

	public class AndroidJavaObject
	{
		// The wrapped Java-side object (null for a class), and its class.
		public object Instance { get; protected set; }
		public Type JavaType { get; protected set; }

		protected AndroidJavaObject() { }
		internal AndroidJavaObject(object instance)
		{
			Instance = instance;
			JavaType = instance.GetType();
		}

		public void Call(string methodName, params object[] args) { Invoke(Instance, methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return Convert<T>(Invoke(Instance, methodName, args)); }
		public void CallStatic(string methodName, params object[] args) { Invoke(null, methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return Convert<T>(Invoke(null, methodName, args)); }

		object Invoke(object target, string methodName, object[] args)
		{
			if (args == null) args = new object[0];
			object[] plain = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
			{
				AndroidJavaObject jo = args[i] as AndroidJavaObject;
				plain[i] = jo != null ? jo.Instance : args[i];
			}
			BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
			MethodInfo fallback = null;
			foreach (MethodInfo m in JavaType.GetMethods(flags))
			{
				if (m.Name != methodName) continue;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length != plain.Length) continue;
				if (fallback == null) fallback = m;
				bool exact = true;
				for (int i = 0; i < ps.Length; i++)
					if (plain[i] != null && !ps[i].ParameterType.IsInstanceOfType(plain[i])) exact = false;
				if (exact) return m.Invoke(target, plain);
			}
			if (fallback == null)
				throw new Exception("java.lang.NoSuchMethodError: no method " + methodName + " with " + plain.Length + " arguments in " + JavaType.FullName);
			ParameterInfo[] fps = fallback.GetParameters();
			for (int i = 0; i < plain.Length; i++)
				if (plain[i] is IConvertible && !fps[i].ParameterType.IsInstanceOfType(plain[i]))
					plain[i] = System.Convert.ChangeType(plain[i], fps[i].ParameterType);
			return fallback.Invoke(target, plain);
		}

		static T Convert<T>(object result)
		{
			if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)))
				return result == null ? default(T) : (T)(object)(result as AndroidJavaObject ?? new AndroidJavaObject(result));
			if (result == null) return default(T);
			if (result is T) return (T)result;
			return (T)System.Convert.ChangeType(result, typeof(T));
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		// The C# class whose FullName is the Java class name (inner classes: '$').
		public AndroidJavaClass(string className)
		{
			string name = className.Replace('/', '.').Replace('$', '+');
			Type t = typeof(AndroidJavaClass).Assembly.GetType(name);
			if (t == null)
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				{
					t = a.GetType(name);
					if (t != null) break;
				}
			if (t == null) throw new Exception("java.lang.ClassNotFoundException: " + className);
			JavaType = t;
		}
	}
}
