/*
 * Wraps a Java connect handler for an ad and points service behind a singleton that is created on
 * first use. Each Request method starts a Java call and sets a matching pending flag.
 * UpdateRequestedResponses, polled every frame, checks each pending request for data, clears its
 * flag, caches the result and returns a bit mask of what arrived. DidRequestFailed reports failure
 * for one request bit. The Show and Hide methods do nothing in the editor, and the banner and
 * featured app also wait until their data has arrived.
 */
using UnityEngine;

public class TapjoyManager {
	
	// Request results enum
	public const int kRequestFeaturedAppReceived = (1 << 0);
	/// <summary>
	/// Each constant is a distinct bit, so several arrivals fit in one int. For example, a display
	/// ad and a points total together give 2 | 4 = 6.
	/// </summary>
	public const int kRequestDisplayAdReceived   = (1 << 1);
	public const int kRequestGetPointsReceived   = (1 << 2);
	public const int kRequestSpendPointsReceived = (1 << 3);
	public const int kRequestAwardPointsReceived = (1 << 4);
	
	public const string ACTION_DEFEAT_10_ZOMBEARS	= "YOUR_TAPJOY_ACTION_ID";
	
	private static TapjoyManager	_instance;
	private AndroidJavaObject		tapjoyConnectObject;
	
	/// <summary>
	/// A Request call sets its flag, and the flag is cleared only when data is seen, so a failed
	/// request stays pending.
	/// </summary>
	private bool requestedFeaturedApp;
	private bool requestedDisplayAd;
	private bool requestedTapPoints;
	private bool requestedSpendPoints;
	private bool requestedAwardPoints;
	//Valores para armazenar as pesquisas
	private bool canShowFeaturedApp;
	/// <summary>
	/// Set when the first display-ad data arrives and never cleared here, so later banners show
	/// without waiting for new data.
	/// </summary>
	private bool canDisplayAd;
	
	// Variable to store data from Spend, Awards and Get queries.
	private int totalTapPoints;
	
	private TapjoyManager(){}
	
	public static TapjoyManager GetInstance()
	{
		if (_instance == null){		
			_instance = new TapjoyManager();
			_instance.Init();
		}
		return _instance;
	}
	
	/// <summary>
	/// On Android the calling thread is attached to the JVM before any Java call, and the handler
	/// is then fetched from the plugin's static invoker.
	/// </summary>
	protected void Init(){
		
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJNI.AttachCurrentThread();
		}
		
		AndroidJavaClass jcInvoker = new AndroidJavaClass("com.galbelor.plugins.Invoker");
		AndroidJavaObject joInvoker = jcInvoker.CallStatic<AndroidJavaObject>("getInvoker");
		
		// call method from Invoker class		
		tapjoyConnectObject = joInvoker.Call<AndroidJavaObject>("getTapjoyConnectHandler");
	}
	
	public void RequestSpendTapPoints(int amount)
	{
		tapjoyConnectObject.Call("spendTapPoints", amount);
		requestedSpendPoints = true;
	}
	
	public void RequestAwardTapPoints(int amount)
	{
		tapjoyConnectObject.Call("awardTapPoints", amount);
		requestedAwardPoints = true;
	}
	
	public void RequestGetTapPoints()
	{
		tapjoyConnectObject.Call("getTapPoints");
		requestedTapPoints = true;
	}
	
	public void RequestDisplayAd()
	{
		tapjoyConnectObject.Call("getDisplayAd");
		requestedDisplayAd = true;
	}
	
	public void RequestGetFeaturedApp()
	{
		tapjoyConnectObject.Call("getFeaturedApp");
		requestedFeaturedApp = true;
	}
	
	public void SetFeaturedAppDisplayCount(int count)
	{
		tapjoyConnectObject.Call("setFeaturedAppDisplayCount", count);
	}
	
	public void ShowFeaturedAppFullScreen()
	{
		if(canShowFeaturedApp)
		{
			tapjoyConnectObject.Call("showFeaturedAppFullScreenAd");
		}
	}
	
	public void ShowBannerAd(int posX, int posY){
		if(Application.isEditor){return;}
		
		if(canDisplayAd){ 
			tapjoyConnectObject.Call("setBannerAdPosition", posX, posY);
			// The desired size is always 320 by 52, whatever position is passed.
			tapjoyConnectObject.Call("setBannerAdDesiredSize", 320, 52);
			tapjoyConnectObject.Call("showBannerAd");
		}
	}
	
	public void HideBanner(){
		if(Application.isEditor){return;}
		
		tapjoyConnectObject.Call("hideBannerAd");
		
	}
	
	public void ShowOffers(){
		if(Application.isEditor){return;}
		
		tapjoyConnectObject.Call("showOffers");
	}
	
	public int UpdateRequestedResponses(){
		int result = 0;
		
		// All three point requests write the same cached total, so if several arrive in one poll,
		// the value read last is kept.
		if(requestedSpendPoints && tapjoyConnectObject.Call<bool>("didReceiveSpendTapPointsData"))
		{
			totalTapPoints = tapjoyConnectObject.Call<int>("getTapPointsTotal");
			requestedSpendPoints = false;
			result |= kRequestSpendPointsReceived;
		}
		
		if(requestedAwardPoints && tapjoyConnectObject.Call<bool>("didReceiveAwardTapPointsData"))
		{
			totalTapPoints = tapjoyConnectObject.Call<int>("getTapPointsTotal");
			requestedAwardPoints = false;
			result |= kRequestAwardPointsReceived;
		}
		
		if(requestedTapPoints && tapjoyConnectObject.Call<bool>("didReceiveGetTapPointsData"))
		{
			totalTapPoints = tapjoyConnectObject.Call<int>("getTapPointsTotal");
			requestedTapPoints = false;
			result |= kRequestGetPointsReceived;
		}
		
		if(requestedFeaturedApp && tapjoyConnectObject.Call<bool>("didReceiveFeaturedAppData"))
		{
			canShowFeaturedApp = true;
			requestedFeaturedApp = false;
			result |= kRequestFeaturedAppReceived;
		}
		
		// Data is only reported while its request is pending, so a response that arrives with no
		// request sets no bit.
		if(requestedDisplayAd && tapjoyConnectObject.Call<bool>("didReceiveDisplayAdData"))
		{
			canDisplayAd = true;
			requestedDisplayAd = false;
			result |= kRequestDisplayAdReceived;
		}
		
		return result;
	}
	
	public int GetTotalTapPoints(){
		return totalTapPoints;
	}
	
	public void EnableLogging(bool enable){
		AndroidJavaClass jcTapLog = new AndroidJavaClass("com.tapjoy.TapjoyLog");
		jcTapLog.CallStatic("enableLogging", enable);
	}
	
	/// <summary>
	/// Expects exactly one of the single-bit constants. A combined mask or any other value matches
	/// no case and returns false, and failure is read fresh from Java on each call.
	/// </summary>
	public bool DidRequestFailed(int request)
	{
		bool didFail = false;
		switch(request)
		{
			case kRequestFeaturedAppReceived:
				didFail = tapjoyConnectObject.Call<bool>("didFailedFeaturedAppData");
				break;
			
			case kRequestDisplayAdReceived:
				didFail = tapjoyConnectObject.Call<bool>("didFailedDisplayAdData");
				break;
			
			case kRequestGetPointsReceived:
				didFail = tapjoyConnectObject.Call<bool>("didFailedGetTapPointsData");
				break;
			
			case kRequestSpendPointsReceived:
				didFail = tapjoyConnectObject.Call<bool>("didFailedSpendTapPointsData");
				break;
			
			case kRequestAwardPointsReceived:
				didFail = tapjoyConnectObject.Call<bool>("didFailedAwardTapPointsData");
				break;
		}
		return didFail;
	}
	
	public void ActionComplete(string actionID)
	{
		tapjoyConnectObject.Call("actionComplete", actionID);
		// The log text is fixed, whatever actionID is passed.
		Debug.Log("tapjoy action completa - defeat 10 zombears");
	}
}
