// Stand-in for the phone's Java Tapjoy handler (com.galbelor.plugins.TapjoyConnectHandler): a local
// tap-points balance and request flags that the next poll reads once; the Tapjoy service is not rebuilt.
using System.Collections.Generic;

namespace com.galbelor.plugins {
	public class TapjoyConnectHandler {
		public static readonly TapjoyConnectHandler Instance = new TapjoyConnectHandler();

		public int Balance { get; private set; }
		public int BannerX { get; private set; }
		public int BannerY { get; private set; }
		public int BannerWidth { get; private set; }
		public int BannerHeight { get; private set; }
		public bool BannerShown { get; private set; }
		public int OffersShown { get; private set; }
		public int FeaturedAppShown { get; private set; }
		readonly List<string> actionsCompleted = new List<string>();
		public IReadOnlyList<string> ActionsCompleted { get { return actionsCompleted; } }

		// Answers waiting for the next poll (each read once).
		bool gotPoints, spentPoints, awardedPoints, gotFeaturedApp, gotDisplayAd;
		bool failedGetPoints, failedSpend, failedAward, failedFeaturedApp, failedDisplayAd;

		static TapjoyConnectHandler() {
			UnityEngine.Host.OnReset += Instance.Clear;
		}

		TapjoyConnectHandler() { Clear(); }

		void Clear() {
			Balance = 0;
			BannerX = 0; BannerY = 0; BannerWidth = 0; BannerHeight = 0;
			BannerShown = false;
			OffersShown = 0;
			FeaturedAppShown = 0;
			actionsCompleted.Clear();
			gotPoints = spentPoints = awardedPoints = gotFeaturedApp = gotDisplayAd = false;
			failedGetPoints = failedSpend = failedAward = failedFeaturedApp = failedDisplayAd = false;
		}

		// As the Tapjoy server does when the player completes an offer: points earned, no reply queued.
		public void EarnPoints(int amount) { Balance += amount; }

		public void getTapPoints() { gotPoints = true; }

		public void spendTapPoints(int amount) {
			if (amount > Balance) { failedSpend = true; return; }
			Balance -= amount;
			spentPoints = true;
		}

		public void awardTapPoints(int amount) {
			Balance += amount;
			awardedPoints = true;
		}

		public int getTapPointsTotal() { return Balance; }

		public void getDisplayAd() { gotDisplayAd = true; }
		public void getFeaturedApp() { gotFeaturedApp = true; }

		static bool Take(ref bool flag) {
			bool was = flag;
			flag = false;
			return was;
		}

		public bool didReceiveGetTapPointsData() { return Take(ref gotPoints); }
		public bool didReceiveSpendTapPointsData() { return Take(ref spentPoints); }
		public bool didReceiveAwardTapPointsData() { return Take(ref awardedPoints); }
		public bool didReceiveFeaturedAppData() { return Take(ref gotFeaturedApp); }
		public bool didReceiveDisplayAdData() { return Take(ref gotDisplayAd); }

		public bool didFailedGetTapPointsData() { return Take(ref failedGetPoints); }
		public bool didFailedSpendTapPointsData() { return Take(ref failedSpend); }
		public bool didFailedAwardTapPointsData() { return Take(ref failedAward); }
		public bool didFailedFeaturedAppData() { return Take(ref failedFeaturedApp); }
		public bool didFailedDisplayAdData() { return Take(ref failedDisplayAd); }

		public void setBannerAdPosition(int x, int y) { BannerX = x; BannerY = y; }
		public void setBannerAdDesiredSize(int width, int height) { BannerWidth = width; BannerHeight = height; }
		public void showBannerAd() { BannerShown = true; }
		public void hideBannerAd() { BannerShown = false; }
		public void showOffers() { OffersShown++; }
		public void actionComplete(string actionId) { actionsCompleted.Add(actionId); }
		public void setFeaturedAppDisplayCount(int count) { }
		public void showFeaturedAppFullScreenAd() { FeaturedAppShown++; }
	}
}
