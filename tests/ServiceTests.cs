using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;
using Ad = com.galbelor.plugins.AdWhirlLayout;
using Billing = com.galbelor.plugins.BillingHandler;
using Tracker = com.galbelor.plushwarstd.GameAnalytics;
using St = StoreManager.SMStoreStates;

public class ServiceTests : SceneTest
{
	static com.galbelor.plugins.TapjoyConnectHandler Tj { get { return com.galbelor.plugins.TapjoyConnectHandler.Instance; } }
	static (int, int, bool) AdSpot() { return (Ad.Instance.X, Ad.Instance.Y, Ad.Instance.Visible); }
	static (int, int, bool) TjSpot() { return (Tj.BannerX, Tj.BannerY, Tj.BannerShown); }

	[DllImport("__Internal")] static extern void _SetStoreAnswer(int code);

	// Start centres and shows AdWhirl; every 30 s the spot swaps between AdWhirl and Tapjoy.
	[Fact]
	public void Banners_StartCentresAdWhirl_SwapsWithTapjoyEvery30s()
	{
		Add<ControleBanners>("banners");
		Host.Frame(1);
		Assert.Equal((320, 0, true), AdSpot());
		Assert.False(Tj.BannerShown);
		Host.Run(30, 1);
		Assert.Equal((320, 0, true), AdSpot());
		Host.Frame(1);
		Assert.Equal((500, -500, true), AdSpot());
		Assert.Equal((320, 0, true), TjSpot());
		Host.Run(31, 1);
		Assert.Equal((320, 0, true), AdSpot());
		Assert.Equal((500, -500, true), TjSpot());
	}

	// SetPos moves the one showing; ApagaAd hides both and stops the swap; SetVisible(true) shows both at the spot.
	[Fact]
	public void Banners_SetPosMovesShowingOne_ApagaAdHidesAndStopsSwap_SetVisibleShows()
	{
		Add<ControleBanners>("banners");
		Host.Frame(1);
		ControleBanners.SetPos(100, 10);
		Assert.Equal((100, 10, true), AdSpot());
		Host.Run(31, 1);
		ControleBanners.SetPos(200, 20);
		Assert.Equal((200, 20, true), TjSpot());
		Assert.Equal((500, -500, true), AdSpot());
		Add<ApagaAd>("apaga");
		Host.Frame(1);
		Host.Run(62, 1);
		ControleBanners.SetPos(300, 30);
		Assert.Equal((500, -500, false), AdSpot());
		Assert.Equal((200, 20, false), TjSpot());
		ControleBanners.SetVisible(true);
		Assert.Equal((500, -500, true), AdSpot());
		Assert.Equal((300, 30, true), TjSpot());
	}

	static void Tap(int guiY) { Host.Click(65, Screen.height - guiY - 10); Host.Frame(); Host.Frame(); }
	static string Label() { return GUI.Drawn.Find(d => d.Kind == "Label").Text; }

	// The Tapjoy screen's buttons award, spend and get points, show offers, the featured app and a display ad; Escape quits.
	[Fact]
	public void TapjoyScreen_ButtonsReachTapjoy_LabelShowsTotal_EscapeQuits()
	{
		Add<TapjoyUnitTest>("tapjoy");
		Host.Frame();
		Tap(150);
		Assert.Equal("Total TapPoints: 10", Label());
		Tap(125);
		Assert.Equal("Total TapPoints: 0", Label());
		Tj.EarnPoints(5);
		Tap(100);
		Assert.Equal("Total TapPoints: 5", Label());
		Tap(50); Tap(75); Tap(175);
		Assert.Equal((1, 1), (Tj.OffersShown, Tj.FeaturedAppShown));
		Assert.Equal((0, 0, true), TjSpot());
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.True(Application.QuitCalled);
	}

	// A spend above the balance fails, seen through DidRequestFailed: the label tells of the error.
	[Fact]
	public void TapjoyScreen_SpendAboveBalanceReportsError()
	{
		Add<TapjoyUnitTest>("tapjoy");
		Host.Frame();
		Tap(125);
		Assert.StartsWith("An error ocurred", Label());
		Assert.Equal(0, Tj.Balance);
	}

	// A shop's Buy event, a page view and a custom variable reach the tracker.
	[Fact]
	public void Analytics_ShopBuyPageViewAndVariableReachTracker()
	{
		PlayerPrefs.SetInt("Credit", 20);
		CompraBonus s = Add<CompraBonus>("shop");
		s.buy = new GameObject("buy"); s.left = new GameObject("l"); s.right = new GameObject("r");
		s.fundo = Add<UIButton>("fundo"); s.moeda = Add<AudioSource>("moeda");
		s.manager1 = s.manager2 = Add<UIPanelManager>("pm");
		s.abonus = new GameObject[3]; s.rbonus = new RotacionaEmTornoDeSi[3]; s.quant = new UIButton[3];
		for (int i = 0; i < 3; i++)
		{
			s.abonus[i] = new GameObject("b" + i);
			s.rbonus[i] = s.abonus[i].AddComponent<RotacionaEmTornoDeSi>();
			s.quant[i] = s.abonus[i].AddComponent<UIButton>();
		}
		Host.Frame();
		s.SendMessage("compra");
		GameAnalytics.TrackPageView("Lojas");
		GameAnalytics.SetCustomVariable(1, "nivel", "2", 3);
		Assert.Equal(new[] { "trackEvent(PlushStore, Buy, BONUS01, 1)", "trackPageView(Lojas)", "setCustomVariable(1, nivel, 2, 3)" }, Tracker.Instance.Calls);
	}

	static St Buy(string id)
	{
		StoreManager s = StoreManager.GetInstance();
		s.BuyFeature(id);
		St st = s.GetTransactionState();
		for (int i = 0; i < 10 && st < St.TRANSACTION_FINISHED_OK; i++) st = s.GetTransactionState();
		return st;
	}

	// A purchase polled to its end is not authorised by the unpaid store; a paid answer only when asked.
	[Fact]
	public void Store_PolledUntilFinished_NotAuthorisedUnlessPaid()
	{
		StoreManager s = StoreManager.GetInstance();
		Assert.Equal(St.TRANSACTION_FINISHED_NOT_AUTHORIZED, Buy(PlushConstantes.PLUSH_CASH_6000));
		Assert.Equal("TRANSACTION_FINISHED_NOT_AUTHORIZED", s.GetDebugState());
		string trace = "\n SMStoreStates.INITIAL\n SMStoreStates.REQUEST_FEATURE\n SMStoreStates.CHECKING_RETURN_FROM_STORE";
		Assert.Equal(trace, s.GetTraceDebugMessage());
		_SetStoreAnswer(0);
		try { Assert.Equal(St.TRANSACTION_FINISHED_OK, Buy(PlushConstantes.PLUSH_CASH_9000)); }
		finally { _SetStoreAnswer(1); }
		Assert.Equal(("TRANSACTION_FINISHED_OK", trace), (s.GetDebugState(), s.GetTraceDebugMessage()));
	}

	// The credits screen, opened after the banners have run (as in the game).
	static CreditControl Open(int credit, int earned = 0)
	{
		BillingFacadeObject.status = BillingFacadeObject.Estado.IDLE;
		BillingFacadeObject.purchaseID = null;
		Add<ControleBanners>("banners");
		Add<BillingFacadeObject>("BillingFacadeObject");
		Host.Frame();
		PlayerPrefs.SetInt("Credit", credit);
		Tj.EarnPoints(earned);
		CreditControl c = Add<CreditControl>("credits");
		SpriteText t = Add<SpriteText>("t");
		c.buycash1 = c.buycash2 = c.buycash3 = c.pricecash1 = c.pricecash2 = c.pricecash3 = t;
		c.buycredit1 = c.buycredit2 = c.buycredit3 = c.buycredit4 = c.credits2 = t;
		c.credits1 = Add<SpriteText>("c1");
		c.fundo = Add<UIButton>("fundo");
		c.moeda = Add<AudioSource>("moeda");
		c.moeda.clip = new AudioClip();
		c.manager = Add<UIPanelManager>("pm");
		string[] panels = { "empty", "notenough", "erro" };
		for (int i = 0; i < 3; i++)
		{
			UIPanelBase p = Add<UIPanelBase>(panels[i]);
			p.index = i;
			p.transform.parent = c.manager.transform;
		}
		Host.Frame();
		return c;
	}

	// Converts turn credits into cash or bring in "notenough"; AdWhirl is hidden and the swap stopped while open, both banners shown when it goes.
	[Fact]
	public void Credits_ConvertsOrBringsInNotEnough_BannersHiddenWhileOpen()
	{
		CreditControl c = Open(600);
		foreach (string m in new[] { "convertCredit1", "convertCredit2", "convertCredit3", "convertCredit1" }) c.SendMessage(m);
		Assert.Equal((55000, 0), (PlayerPrefs.GetInt("CASH"), PlayerPrefs.GetInt("Credit")));
		Assert.Equal(("0000", "55000"), (c.credits1.Text, c.fundo.Text));
		Assert.Equal(3, AudioSource.Played.Count);
		Assert.Equal("notenough", c.manager.CurrentPanel.name);
		Host.Run(31, 1);
		Assert.Equal((320, 0, false), AdSpot());
		Application.LoadLevel("Menu");
		Host.Frame();
		Assert.Equal((320, 0, true), AdSpot());
		Assert.True(Tj.BannerShown);
	}

	// Billing answers unpaid: "erro", nothing added; a paid answer (asked by the test) adds the credits.
	[Fact]
	public void Credits_BillingUnpaidBringsInErro_PaidAddsCredits()
	{
		CreditControl c = Open(50);
		c.SendMessage("compraCredit1");
		Host.Frame();
		Assert.Equal("erro", c.manager.CurrentPanel.name);
		Assert.Equal(50, PlayerPrefs.GetInt("Credit"));
		Assert.Empty(AudioSource.Played);
		Billing.AnswerPaid = true;
		c.SendMessage("compraCredit2");
		Host.Frame();
		Assert.Equal("empty", c.manager.CurrentPanel.name);
		Assert.Equal((550, "0550"), (PlayerPrefs.GetInt("Credit"), c.credits1.Text));
		Assert.Single(AudioSource.Played);
		Assert.Equal(new[] { CreditControl.id1, CreditControl.id2 }, Billing.Instance.Requests);
		Assert.Contains("trackEvent(In-App, Purchased, " + CreditControl.id2 + ", 1)", Tracker.Instance.Calls);
	}

	// Tapjoy points gained since last time become credits, at opening and on return to the app.
	[Fact]
	public void Credits_TapjoyPointsGainedBecomeCredits()
	{
		CreditControl c = Open(50, 30);
		Assert.Equal((80, "0080"), (PlayerPrefs.GetInt("Credit"), c.credits1.Text));
		Assert.Equal((0, 0), (Tj.Balance, PlayerPrefs.GetInt("TapPoint")));
		Tj.EarnPoints(20);
		c.SendMessage("OnApplicationPause", false);
		Host.Frame();
		Assert.Equal(100, PlayerPrefs.GetInt("Credit"));
	}
}
