/*
 * Test screen that drives the ad and points manager from buttons and reports results in a label.
 * Each button starts one request and opens a local query flag. Update polls the manager once per
 * frame, and for each open query it either acts on the query's bit and closes it, or shows an
 * error text if the request reports failure. Start also fetches a Java connect instance directly,
 * gets the banner singleton and turns on logging, and Escape quits.
 */
using UnityEngine;

public class TapjoyUnitTest : MonoBehaviour {
	// Tapjoy:	Required or data will never be found and flags will never be set to true
	public AndroidJavaObject	tapjoyConnectInstance;
	
	public AdWhirlBanner		adBanner;
	
	// UI variables
	private string 				tapPointsLabel = ""; // Alert label
	private string 				showOffers = "show offers";
	private string 				featuredApp = "show featured app";
	private string 				displayAd = "display ad";
	private string 				getPoints = "get tap points";
	private string 				spendPoints = "spend points";
	private string 				awardPoints = "award points";
	
	/// <summary>
	/// A query stays open from its button press until its bit appears. A failure only changes the
	/// label, so the error check repeats every frame until data arrives.
	/// </summary>
	private bool				queryFeaturedApp;
	private bool				queryDisplayAd;
	private bool				queryTapPoints;
	private bool				querySpendPoints;
	private bool				queryAwardPoints;
	 
	// Use this for initialization
	void Start() {
		Debug.Log("*** TapJoy start()");
		AndroidJNI.AttachCurrentThread();
		
		AndroidJavaClass jcTConnect = new AndroidJavaClass("com.tapjoy.TapjoyConnect");
		
		// call method from TapjoyConnect class	
		tapjoyConnectInstance = jcTConnect.CallStatic<AndroidJavaObject>("getTapjoyConnectInstance");
		
		adBanner = AdWhirlBanner.GetInstance();
		
		// Optional: Enable tapjoy logs
		TapjoyManager.GetInstance().EnableLogging(true);
	}

	// Tapjoy Native Calls
	// Note: ShowOffers, FeaturedApp, DisplayAd, GetPoints, SpendPoints and AwardPoints are sent by the UI
	public void ShowOffers(){ 
		TapjoyManager.GetInstance().ShowOffers();
	}
	
	private void FeaturedApp(){
		TapjoyManager.GetInstance().RequestGetFeaturedApp();
		queryFeaturedApp = true;
	}
	
	private void DisplayAd(){
		TapjoyManager.GetInstance().RequestDisplayAd();
		queryDisplayAd = true;
	}
	
	private void GetPoints(){
		TapjoyManager.GetInstance().RequestGetTapPoints();
		queryTapPoints = true;
	}
	
	private void SpendPoints(){
		// Spending and awarding both use a fixed amount of 10 points.
		TapjoyManager.GetInstance().RequestSpendTapPoints(10);
		querySpendPoints = true;
	}
	
	private void AwardPoints(){
		TapjoyManager.GetInstance().RequestAwardTapPoints(10);
		queryAwardPoints = true;
	}
	
	// UI EXAMPLE
	void OnGUI(){ 
		// Each row moves down by height + gap = 25 pixels, so the label sits at y = 25 and the
		// buttons at 50, 75, 100, 125, 150 and 175.
		int top = 25, width = 100, height = 20, gap = 5; 
		
		// Display tapjoy point total
		GUI.Label(new Rect(15,top,200,height), tapPointsLabel);
		
		top += height + gap;
		if(GUI.Button(new Rect(15,top,width,height), showOffers)){
			ShowOffers();
		}
		
		top += height + gap;
		if(GUI.Button(new Rect(15,top,width,height), featuredApp)){
			FeaturedApp();
		}
		
		top += height + gap;
		if(GUI.Button(new Rect(15,top,width,height), getPoints)){
			GetPoints();
		}
		
		top += height + gap;
		if(GUI.Button(new Rect(15,top,width,height), spendPoints)){
			SpendPoints();
		}
		
		top += height + gap;
		if(GUI.Button(new Rect(15,top,width,height), awardPoints)){
			AwardPoints();
		}
		
		top += height + gap;
		if(GUI.Button(new Rect(15,top,width,height), displayAd)){
			top += height + gap;
			DisplayAd();
		}
		
		top += height + gap;
	}
	
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
		
		// Tapjoy: Update the requested responses to check for Requested responses
		int result = TapjoyManager.GetInstance().UpdateRequestedResponses();
		// The result is polled once and then tested bit by bit. The manager clears a request's
		// pending flag when it reports it, so a second poll in the same frame would not report
		// that request again.
		if(queryFeaturedApp){
			if((result & TapjoyManager.kRequestFeaturedAppReceived) != 0){
				Debug.Log("QUERY FEATURED APP: ");
				// The full-screen featured app now shows, because the poll above has just recorded
				// that its data arrived.
				TapjoyManager.GetInstance().ShowFeaturedAppFullScreen();
				queryFeaturedApp = false;
			}else if(TapjoyManager.GetInstance().DidRequestFailed(TapjoyManager.kRequestFeaturedAppReceived)){
				tapPointsLabel = "An error ocurred in the network connection.\nPlease try again later";
            }
		}
		
		if(queryDisplayAd){
			if((result & TapjoyManager.kRequestDisplayAdReceived) != 0){
				// The banner shows only once the manager has display-ad data, which this bit
				// confirms, and it is placed at (0, 0).
				TapjoyManager.GetInstance().ShowBannerAd(0, 0);
				queryDisplayAd = false;
			}else if(TapjoyManager.GetInstance().DidRequestFailed(TapjoyManager.kRequestDisplayAdReceived)){
				tapPointsLabel = "An error ocurred in the network connection.\nPlease try again later";
            }
		}

		if(queryTapPoints){
			if((result & TapjoyManager.kRequestGetPointsReceived) != 0){
				// The total comes from the manager's cache, which the poll above has just
				// refreshed.
				tapPointsLabel = "Total TapPoints: " + TapjoyManager.GetInstance().GetTotalTapPoints().ToString();
				queryTapPoints = false;
			}else if(TapjoyManager.GetInstance().DidRequestFailed(TapjoyManager.kRequestGetPointsReceived)){
				tapPointsLabel = "An error ocurred in the network connection.\nPlease try again later";
            }
		}

		if(querySpendPoints){
			if((result & TapjoyManager.kRequestSpendPointsReceived) != 0){
				// Spending updates the same cached total, so the label shows the balance left
				// after the spend.
				tapPointsLabel = "Total TapPoints: " + TapjoyManager.GetInstance().GetTotalTapPoints().ToString();
				querySpendPoints = false;
			}else if(TapjoyManager.GetInstance().DidRequestFailed(TapjoyManager.kRequestSpendPointsReceived)){
				tapPointsLabel = "An error ocurred in the network connection.\nPlease try again later";
            }
		}
		
		if(queryAwardPoints){
			if((result & TapjoyManager.kRequestAwardPointsReceived) != 0){
				// An award also refreshes the shared total, so the label shows the balance after
				// the award.
				tapPointsLabel = "Total TapPoints: " + TapjoyManager.GetInstance().GetTotalTapPoints().ToString();
				queryAwardPoints = false;
			}else if(TapjoyManager.GetInstance().DidRequestFailed(TapjoyManager.kRequestAwardPointsReceived)){
				tapPointsLabel = "An error ocurred in the network connection.\nPlease try again later";
            }
		}
	}
}
