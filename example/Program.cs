// The start: does the Unity player's part for the opening scene, on the engine stand-in, and prints what happened.
using System;
using UnityEngine;
using com.galbelor.plugins;

static class Program
{
	static void Main()
	{
		// Stubs such as GameCenterBinding, BillingHandler and AdWhirlLayout hook Host.OnReset to
		// clear their own state, so the reset comes before any object is built.
		Host.Reset();

		Achievement achievement = new GameObject("Achievement").AddComponent<Achievement>();
		achievement.fundo = new Texture2D(480, 100);
		achievement.GUIMENU = new GUISkin();
		achievement.GUIMENUIPOD = new GUISkin();
		new GameObject("ControleBanners").AddComponent<ControleBanners>();
		// The object must carry exactly this name, because BillingHandler answers a purchase by
		// UnitySendMessage to "BillingFacadeObject".
		new GameObject("BillingFacadeObject").AddComponent<BillingFacadeObject>();

		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		CameraFade fade = camera.AddComponent<CameraFade>();

		GameObject first = new GameObject("cylaviaSplash");
		GameObject second = new GameObject("galbelorSplash");
		GameObject splash = new GameObject("Splash");
		splash.AddComponent<AudioSource>();
		AlternaSplash alterna = splash.AddComponent<AlternaSplash>();
		alterna.cylaviaSplash = first;
		alterna.galbelorSplash = second;
		alterna.fadeScript = fade;

		// Alpha and trend follow the fade overlay: each frame the sign of the alpha change is
		// compared with the last non-zero one, so a whole fade prints one line, e.g. 0 to 0.1 to
		// 0.2 prints "to black" once.
		bool swapped = false;
		float alpha = fade.CurrentColor.a;
		int trend = 0;
		Host.RunUntil(() => {
			int now = Math.Sign(fade.CurrentColor.a - alpha);
			if (now != 0 && now != trend)
				Console.WriteLine("{0,5:0.00}s fade {1}", Time.time, now > 0 ? "to black" : "in");
			if (now != 0)
				trend = now;
			alpha = fade.CurrentColor.a;
			// The `!first` test is true once the first splash GameObject is destroyed, and swapped
			// keeps the swap line to one print.
			if (!swapped && !first) {
				swapped = true;
				Console.WriteLine("{0,5:0.00}s splash swap: first splash gone, {1} shown: {2}", Time.time, second.name, second.active);
			}
			return Application.loadedLevelName == "Entrada";
		}, 20f);

		Console.WriteLine("{0,5:0.00}s level loaded: {1}", Time.time, Application.loadedLevelName);
		Console.WriteLine("Game Center sign-in: {0}", GameCenterBinding.isPlayerAuthenticated() ? GameCenterBinding.playerIdentifier() : "none");
		AdWhirlLayout banner = AdWhirlLayout.Instance;
		Console.WriteLine("AdWhirl banner: {0} at ({1}, {2})", banner.Visible ? "shown" : "hidden", banner.X, banner.Y);
		// This lists every MonoBehaviour still found once "Entrada" is the loaded level.
		Console.WriteLine("kept through the load: {0}", string.Join(", ", Array.ConvertAll(UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)), o => o.GetType().Name)));
		foreach (Exception e in Host.Errors)
			Console.WriteLine("script error: " + e.Message);
	}
}
