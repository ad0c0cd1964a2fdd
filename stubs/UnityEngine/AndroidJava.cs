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

		// The public method of that name taking that many arguments.
		object Invoke(object target, string methodName, object[] args)
		{
			BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
			foreach (MethodInfo m in JavaType.GetMethods(flags))
				if (m.Name == methodName && m.GetParameters().Length == args.Length)
					return m.Invoke(target, args);
			throw new Exception("java.lang.NoSuchMethodError: no method " + methodName + " with " + args.Length + " arguments in " + JavaType.FullName);
		}

		// An object result comes back wrapped; a value as it is.
		static T Convert<T>(object result)
		{
			if (result == null) return default(T);
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(result);
			return (T)result;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		// The C# class of stubs/Android whose FullName is the Java class name.
		public AndroidJavaClass(string className)
		{
			Type t = typeof(AndroidJavaClass).Assembly.GetType(className);
			if (t == null) throw new Exception("java.lang.ClassNotFoundException: " + className);
			JavaType = t;
		}
	}
}
