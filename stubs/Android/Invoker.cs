// Stand-in for the phone's Java class com.galbelor.plugins.Invoker: hands out the one AdWhirl layout,
// Tapjoy handler and billing handler (ad and billing services are not rebuilt).
namespace com.galbelor.plugins {
	public class Invoker {
		static readonly Invoker instance = new Invoker();

		public static Invoker getInvoker() { return instance; }

		public AdWhirlLayout getAdWhirlLayout() { return AdWhirlLayout.Instance; }
		public TapjoyConnectHandler getTapjoyConnectHandler() { return TapjoyConnectHandler.Instance; }
		public BillingHandler getBillingHandler() { return BillingHandler.Instance; }
	}
}
