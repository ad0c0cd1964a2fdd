// Stand-in for the phone's Java class com.tapjoy.TapjoyLog: nothing is logged.
namespace com.tapjoy {
	public class TapjoyLog {
		public static void enableLogging(bool enable) { }
	}
}
