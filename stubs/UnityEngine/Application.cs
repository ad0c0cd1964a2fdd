// Stand-in for Unity's UnityEngine.Application, RuntimePlatform and NetworkReachability: an Android player whose
// levels are not written, so a level load only keeps what DontDestroyOnLoad kept.
using System;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public sealed class Application
	{
		internal static string pendingLevel;

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static string loadedLevelName { get; internal set; } = "";

		// Settable so that a run can go offline.
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		// Set by Quit, for the host to read.
		public static bool QuitCalled { get; private set; }

		// Done at the end of the frame by the host loop.
		public static void LoadLevel(string name) { pendingLevel = name; }

		public static void Quit() { QuitCalled = true; }

		internal static void Reset()
		{
			pendingLevel = null;
			loadedLevelName = "";
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			QuitCalled = false;
		}
	}
}
