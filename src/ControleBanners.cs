/*
 * Keeps one persistent object that swaps two ad banners at the same screen spot every 30 seconds
 * of real time. Position and on/off state live in statics so other scripts can call SetPos and
 * SetVisible. Start centres the first banner at the top and asks the second banner for an ad.
 * Update polls for that ad and then alternates which banner sits at the stored position.
 */
using UnityEngine;

public class ControleBanners : MonoBehaviour {
	
	private static TapjoyManager tapjoy;
	private static AdWhirlBanner adwhirl;
	
	private bool requestedDisplayAd;
	
	private static bool showingAdWhirl;
	private float tempoAlternar;
	
	private static int bannerPosX, bannerPosY;
	private static bool alternarAtivo;
	
	void Start () {
		DontDestroyOnLoad(gameObject);
		
		adwhirl = AdWhirlBanner.GetInstance();
		tapjoy = TapjoyManager.GetInstance();
		
		alternarAtivo = true;
		// The banner is centred using its density-adjusted maximum width. For example, a 480-pixel
		// screen and a 320 width give x = (480 - 320) / 2 = 80.
		bannerPosX = (Screen.width - adwhirl.GetMaxWidth(true))/2;
		bannerPosY = 0;
		
		adwhirl.SetPosition(bannerPosX, bannerPosY);
		adwhirl.SetVisible(true);
		showingAdWhirl = true;
		
		tempoAlternar = Time.realtimeSinceStartup;
		
		// primer attempt at display ad, if not ready, a new request will be made on Update()
		tapjoy.RequestDisplayAd();
		requestedDisplayAd = true;
	}
	
	
	// Update is called once per frame
	void Update () {
	
		if(requestedDisplayAd)
		{
			int result = TapjoyManager.GetInstance().UpdateRequestedResponses();
			// The poll returns a bit mask and only the display-ad bit matters here. A reported
			// failure sends a fresh request, so polling goes on.
			if((result & TapjoyManager.kRequestDisplayAdReceived) != 0)
				requestedDisplayAd = false;
			else if(tapjoy.DidRequestFailed(TapjoyManager.kRequestDisplayAdReceived))
			{
				tapjoy.RequestDisplayAd();
				requestedDisplayAd = true;
			}
		}
		
		// The timer resets even while alternation is off, so after re-enabling, the next swap
		// still waits for the current interval to end.
		if( (Time.realtimeSinceStartup - tempoAlternar) > 30f){
		  tempoAlternar = Time.realtimeSinceStartup;
		  
		  if(alternarAtivo == false){return;}
		  
		  if(showingAdWhirl)
		  {
			 // The banner not in use is moved to (500, -500), and the other one takes the stored
			 // position.
			 adwhirl.SetPosition(500, -500);
			 tapjoy.ShowBannerAd(bannerPosX, bannerPosY);
			 showingAdWhirl = false;
		  } else
		  {
			 tapjoy.ShowBannerAd(500, -500);
			 adwhirl.SetPosition(bannerPosX, bannerPosY);
			 showingAdWhirl = true;
			 // Each return to the first banner requests a new ad for the second one, ready for the
			 // next swap.
			 tapjoy.RequestDisplayAd();
			 requestedDisplayAd = true;
		  }
		}
	}
	
	public static void SetPos(int x, int y)
	{
		bannerPosX = x;
		bannerPosY = y;
		
		if(alternarAtivo == false){return;}
				
		if(showingAdWhirl){
			tapjoy.ShowBannerAd(500, -500);
			adwhirl.SetPosition(bannerPosX, bannerPosY);
		}else{
			adwhirl.SetPosition(500, -500);
			tapjoy.ShowBannerAd(bannerPosX, bannerPosY);
		}
	}
	
	public static void SetVisible(bool visible)
	{
		if(Application.isEditor){
			return;
		}
		
		// Hiding also stops the 30-second swapping, and while it is stopped SetPos only stores the
		// position.
		alternarAtivo = visible; //faz o alterna desligar também
		
		if(visible){
			tapjoy.ShowBannerAd(bannerPosX, bannerPosY);
			adwhirl.SetVisible(true);
		}else{
			tapjoy.HideBanner();
			adwhirl.SetVisible(false);
		}
	}
}
