// Stand-in for the phone's Java class com.tapjoy.TapjoyLog: keeps whether logging is on.
namespace com.tapjoy {
	public class TapjoyLog {
		public static bool LoggingEnabled { get; private set; }

		static TapjoyLog() {
			UnityEngine.Host.OnReset += () => LoggingEnabled = false;
		}

		public static void enableLogging(bool enable) { LoggingEnabled = enable; }
	}
}
