using UnityEngine;

/// <summary>
/// Hands purchases to the billing plug-in; its answer comes back to BillingFacadeObject.
/// </summary>
public class BillingFacade {
	
	private static BillingFacade _instance;
	
	private BillingFacade(){}
	
	public static BillingFacade getInstance()
	{
		if (_instance == null)
			_instance = new BillingFacade();
		return _instance;
	}
	
	// Returns whether the request went out.
	public bool buy(string productId)
	{
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJNI.AttachCurrentThread();
		}
		
		AndroidJavaClass jcInvoker = new AndroidJavaClass("com.galbelor.plugins.Invoker");
		AndroidJavaObject joInvoker = jcInvoker.CallStatic<AndroidJavaObject>("getInvoker");
		AndroidJavaObject handler = joInvoker.Call<AndroidJavaObject>("getBillingHandler");
		
		return handler.Call<bool>("requestPurchase", productId);
	}
}
