// Stand-in for the phone's Java class com.tapjoy.TapjoyConnect: its instance is the one Tapjoy handler
// (the Tapjoy service is not rebuilt).
namespace com.tapjoy {
	public class TapjoyConnect {
		public static com.galbelor.plugins.TapjoyConnectHandler getTapjoyConnectInstance() {
			return com.galbelor.plugins.TapjoyConnectHandler.Instance;
		}
	}
}
