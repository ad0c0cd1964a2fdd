// Stand-in for Unity's UnityEngine.Debug: log lines go to Host.Log and the console; lines are not drawn.
using System;

namespace UnityEngine
{
	public sealed class Debug
	{
		public static void Log(object message) { Write(message, Console.Out); }
		public static void LogError(object message) { Write(message, Console.Error); }

		static void Write(object message, System.IO.TextWriter to)
		{
			string line = message is null ? "Null" : message.ToString();
			Host.Log.Add(line);
			to.WriteLine(line);
		}

		public static void DrawLine(Vector3 start, Vector3 end) { }
	}
}
