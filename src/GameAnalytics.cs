/*
 * Sends analytics calls to a Java tracker singleton that is created on first use. Each public
 * method does nothing off Android, so the Java class is only looked up there. On Android the
 * thread is attached to the JVM, the tracker is fetched once, and the arguments go to the Java
 * method with the matching name.
 */
using UnityEngine;

public class GameAnalytics {

	private static GameAnalytics instance;
	private AndroidJavaObject tracker;
	
	private GameAnalytics(){
		
		if(Application.platform == RuntimePlatform.Android){
			AndroidJNI.AttachCurrentThread();
				}
		
		AndroidJavaClass javaClass = new AndroidJavaClass("com.galbelor.plushwarstd.GameAnalytics");
				
		tracker =  javaClass.CallStatic<AndroidJavaObject>("GetInstance");
	}
	
	private static GameAnalytics GetInstance(){
		if(instance == null){
			instance = new GameAnalytics();
		}
		return instance;
	}
	
	public static void TrackEvent(string category, string action, string label, int aValue){
		
		if(Application.platform == RuntimePlatform.Android){
			GetInstance().tracker.Call("trackEvent", category, action, label, aValue);
		}
		
	}
	
	public static void TrackPageView(string page){
		
		if(Application.platform == RuntimePlatform.Android){
			GetInstance().tracker.Call("trackPageView", page);
		}
	}

	public static void SetCustomVariable(int index, string name, string aValue, int scope){

		if(Application.platform == RuntimePlatform.Android){
			GetInstance().tracker.Call("setCustomVariable", index, name, aValue, scope);
		}
	}
}
