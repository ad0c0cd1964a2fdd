/*
 * Gives the game a single shared handle on a Java banner-layout object, reached through Unity's
 * JNI bridge. GetInstance creates the instance on first use and runs Init once, which fetches the
 * layout from a static invoker object. Every public method then forwards one call, by Java method
 * name, to that layout.
 */
using UnityEngine;

public class AdWhirlBanner {
	
	private static AdWhirlBanner _instance;
	private AndroidJavaObject	adWhirlBannerObject;
	
	private AdWhirlBanner(){}
	
	public static AdWhirlBanner GetInstance()
	{
		// Init runs only when the instance is first created, so later callers share the same Java
		// object without looking it up again.
		if (_instance == null){		
			_instance = new AdWhirlBanner();
			_instance.Init();
		}
		return _instance;
	}
	
	protected void Init(){
		
		// On Android the calling thread is attached to the JVM before any Java call is made.
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJNI.AttachCurrentThread();
		}
		
		AndroidJavaClass jcInvoker = new AndroidJavaClass("com.galbelor.plugins.Invoker");
		AndroidJavaObject joInvoker = jcInvoker.CallStatic<AndroidJavaObject>("getInvoker");

		// call method from Invoker class		
		adWhirlBannerObject = joInvoker.Call<AndroidJavaObject>("getAdWhirlLayout");
	}
	
	public void SetPosition(int posX, int posY){
		adWhirlBannerObject.Call("setPosition", posX, posY);
	}
	
	public void SetVisible(bool visible){
		adWhirlBannerObject.Call("setVisible", visible);
	}
	
	public bool IsVisible(){
		return adWhirlBannerObject.Call<bool>("isVisible");
	}
	
	/// <summary>
	/// calcScreenDensity is passed through unchanged; here and in the two getters it only selects
	/// the Java side's sizing mode.
	/// </summary>
	public void SetMaxSize(int maxWidth, int maxHeight, bool calcScreenDensity){
		adWhirlBannerObject.Call("setMaxSize", maxWidth, maxHeight, calcScreenDensity);
	}
	
	public int GetMaxWidth(bool calcScreenDensity){
		return adWhirlBannerObject.Call<int>("getMaxWidth", calcScreenDensity);
	}
	
	public int GetMaxHeight(bool calcScreenDensity){
		return adWhirlBannerObject.Call<int>("getMaxHeight", calcScreenDensity);
	}
	
	public void ForceRotateAd(){
		adWhirlBannerObject.Call("rotateThreadedNow");
	}
}
