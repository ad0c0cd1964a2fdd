using UnityEngine;
using Xunit;

public class ScreenTests : SceneTest
{
	[Fact] // First splash until a tap, fade, second splash with its sound, fade, then "Entrada".
	public void Splash_SwapsOnTapThenLoadsEntrada()
	{
		CameraFade fade = Add<CameraFade>("Main Camera");
		GameObject first = new GameObject("cylavia"), second = new GameObject("galbelor");
		AlternaSplash s = Add<AlternaSplash>("Splash");
		s.gameObject.AddComponent<AudioSource>().clip = new AudioClip();
		s.cylaviaSplash = first; s.galbelorSplash = second; s.fadeScript = fade;
		Host.Run(1f);
		// One second into the splash, the ad banner is hidden.
		Assert.False(com.galbelor.plugins.AdWhirlLayout.Instance.Visible);
		Assert.True(first.active && !second.active);
		Assert.Equal(0f, fade.CurrentColor.a);
		Host.Click(10, 10);
		// `!first` becomes true once the splash destroys the first object, within one second of
		// the tap.
		Assert.True(Host.RunUntil(() => !first, 1f));
		// The tap came at 1 s, so the swap lands about half a second later.
		Assert.InRange(Time.time, 1.45f, 1.6f);
		Assert.True(fade.CurrentColor.a > 0.4f && second.active);
		Assert.Single(AudioSource.Played);
		float swap = Time.time;
		Host.Run(3f);
		Assert.Equal(0f, fade.CurrentColor.a);
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Entrada", 2f));
		// The second splash holds for about four seconds before "Entrada" loads.
		Assert.InRange(Time.time - swap, 4f, 4.1f);
		Assert.True(fade.CurrentColor.a > 0.8f);
	}

	[Fact] // Each tap shows the next of five pages, then the loading screen and "Menu".
	public void Tutorial_PagesThenLoadsMenu()
	{
		TUTORIAL t = Add<TUTORIAL>("Tutorial");
		Texture2D[] pages = { t.tuto1 = new Texture2D(400, 300), t.tuto2 = new Texture2D(400, 300), t.tuto3 = new Texture2D(400, 300), t.tuto4 = new Texture2D(400, 300), t.tuto5 = new Texture2D(400, 300) };
		t.loading = new Texture2D(200, 50); t.fundoAzul = new Texture2D(960, 640); t.GUIMENU = new GUISkin();
		foreach (Texture2D page in pages)
		{
			Host.Frame();
			// Each page is the second draw of its frame.
			Assert.Same(page, GUI.Drawn[1].Texture);
			Host.Click(100, 100);
		}
		// After the fifth tap, a single frame draws the background and loading image and loads
		// "Menu".
		Host.Frame();
		Assert.Same(t.fundoAzul, GUI.Drawn[1].Texture);
		Assert.Same(t.loading, GUI.Drawn[2].Texture);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact] // Without login data every button stays disabled and says so.
	public void OpenFeintTest_ButtonsDisabledWithoutLoginData()
	{
		Add<OpenFeintTest>("OpenFeintTest");
		// Four taps, 100 pixels apart, one on each button.
		for (int y = 50; y < 400; y += 100)
		{
			Host.Click(100, Screen.height - y);
			Host.Frame();
		}
		Assert.Equal("Error: Provide OpenFeint login data", GUI.Drawn[0].Text);
		Assert.False(new OpenFeintFacade().isInitialized());
		Assert.Equal(0, OpenFeintFacade.DashboardOpened);
		Assert.True(GUI.enabled);
	}

	[Fact] // The object renames itself and shows the time the native side sends.
	public void GCTestObject_ShowsReceivedTime()
	{
		GameObject g = new GameObject("label");
		GUIText text = g.AddComponent<GUIText>();
		g.AddComponent<GCTestObject>().statusText = text;
		// The rename happens as the script is added, before any frame.
		Assert.Equal("GCTestObject", g.name);
		// The message is addressed by the new name, so it arrives only because of the rename.
		com.unity3d.player.UnityPlayer.UnitySendMessage("GCTestObject", "receiveTime", "12:34:56");
		Host.Frame();
		Assert.Equal("12:34:56", text.text);
	}
}
