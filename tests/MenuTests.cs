using System;
using UnityEngine;
using Xunit;

// Scene builder: a script on its object, its unset references filled (arrays of 7; panel managers with panels 0..6 and "notenough").
static class Build
{
	public static T Make<T>() where T : Component
	{
		T c = new GameObject(typeof(T).Name).AddComponent<T>();
		foreach (var f in typeof(T).GetFields())
			if (!f.IsStatic && f.GetValue(c) == null) f.SetValue(c, New(f.FieldType, f.Name));
		return c;
	}

	static object New(Type t, string n)
	{
		if (t.IsArray)
		{
			Type e = t.GetElementType();
			if (New(e, n) == null) return null;
			Array a = Array.CreateInstance(e, 7);
			for (int i = 0; i < 7; i++) a.SetValue(New(e, n + i), i);
			return a;
		}
		if (t == typeof(Material)) return new Material();
		if (t == typeof(GameObject))
		{
			GameObject g = new GameObject(n);
			g.AddComponent<Animation>().AddClip(new AnimationClip(), "Take 001");
			return g;
		}
		if (!typeof(Component).IsAssignableFrom(t)) return null;
		Component c = new GameObject(n).AddComponent(t);
		if (c is AudioSource s) s.clip = new AudioClip();
		if (c is UIPanelManager)
			for (int i = 0; i < 8; i++)
			{
				UIPanelBase p = new GameObject(i < 7 ? "" + i : "notenough").AddComponent<UIPanelBase>();
				p.index = i;
				p.transform.parent = c.transform;
			}
		return c;
	}

	public static UIPanelBase Panel(UIPanelManager m, int i) { return m.transform.GetChild(i).GetComponent<UIPanelBase>(); }

	// Game Center signed in, achievement flags read from the (empty) prefs, the queue running.
	public static void SignIn()
	{
		Achievement.reset(false);
		Achievement.autenticado = Achievement.processing = Achievement.done = false;
		Make<Achievement>().fundo = new Texture2D(480, 100);
		Host.Run(0.05f);
	}
}

public class MenuTests : SceneTest
{
	static T Make<T>() where T : Component { return Build.Make<T>(); }

	static void Show(UIPanelManager m, int i) { m.BringIn(i); Host.Frame(); }

	static void Esc() { Host.Press(KeyCode.Escape); Host.Frame(); }

	// The current panel selects a ball; compra pays CASH (Credit for the last), counts it, pads the texts, plays the coin; all balls queue the award.
	[Fact]
	public void BallShop_BuysEveryBallAndQueuesTheAward()
	{
		Build.SignIn();
		PlayerPrefs.SetInt("CASH", 1350);
		PlayerPrefs.SetInt("Credit", 3);
		var s = Make<CompraBalls>();
		for (int i = 1; i < 7; i++) { Show(s.manager2, i); s.SendMessage("compra"); }
		Assert.True(s.rballs[6].enabled && !s.rballs[1].enabled);
		for (int i = 2; i < 8; i++) Assert.Equal(1, PlayerPrefs.GetInt("BALL0" + i));
		Assert.Equal("01", s.quant[1].Text);
		Assert.Equal("00100", s.fundo.Text);
		Assert.Equal("00001", s.fundo2.Text);
		Assert.Equal(6, AudioSource.Played.Count);
		Assert.Contains(Achievement.ComprouBalls, Achievement.achievementsList);
	}

	// A bonus costs 20 Credit and is counted under its MAINSCRIPT.bonus key.
	[Fact]
	public void BonusShop_BuysWithCredit()
	{
		PlayerPrefs.SetInt("Credit", 45);
		var s = Make<CompraBonus>();
		s.abonus = s.abonus[..3];
		Show(s.manager2, 1);
		s.SendMessage("compra");
		Assert.Equal(1, PlayerPrefs.GetInt("BONUS02"));
		Assert.Equal(25, PlayerPrefs.GetInt("Credit"));
		Assert.Equal("01", s.quant[1].Text);
		Assert.Equal("00025", s.fundo.Text);
		Assert.Single(AudioSource.Played);
	}

	static CompraCannons Cannons()
	{
		var s = Make<CompraCannons>();
		new GameObject("cost").transform.parent = s.p3.transform;
		return s;
	}

	// Buying the dual cannon or selecting the owned gatling sets CANNSEC and queues its award.
	[Fact]
	public void CannonShop_BuysOrSelectsAndQueuesTheAward()
	{
		Build.SignIn();
		PlayerPrefs.SetInt("CASH", 5100);
		PlayerPrefs.SetInt("CANNON03", 1);
		var s = Cannons();
		Show(s.manager2, 1);
		s.SendMessage("compra");
		Assert.Equal(1, PlayerPrefs.GetInt("CANNON02"));
		Assert.Equal(2, PlayerPrefs.GetInt("CANNSEC"));
		Assert.Equal(100, PlayerPrefs.GetInt("CASH"));
		Assert.Equal(1, s.p2.StateNum);
		s.SendMessage("selecCan3");
		Assert.Equal(3, PlayerPrefs.GetInt("CANNSEC"));
		Assert.Contains(Achievement.comprouDual, Achievement.achievementsList);
		Assert.Contains(Achievement.ComprouGattling, Achievement.achievementsList);
	}

	// Buying a trap sets TRAP0n, swaps its material, toggles its price and hides buy.
	[Fact]
	public void TrapShop_BuysATrap()
	{
		PlayerPrefs.SetInt("CASH", 1000);
		var s = Make<CompraTraps>();
		Show(s.manager2, 2);
		s.SendMessage("compra");
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("TRAP03"));
		Assert.Equal(200, PlayerPrefs.GetInt("CASH"));
		Assert.Same(s.materialpb[2], s.renderers[2].material);
		Assert.Equal(1, s.precos[2].StateNum);
		Assert.Equal("00200", s.fundo.Text);
		Assert.False(s.buy.active);
	}

	static void Price(Component s, UIPanelManager sel, UIPanelManager msg, int slot, string cur, int price)
	{
		Show(sel, slot);
		PlayerPrefs.SetInt(cur, price - 1);
		s.SendMessage("compra");
		Assert.Equal("notenough", msg.CurrentPanel.name);
		Assert.Equal(price - 1, PlayerPrefs.GetInt(cur));
		msg.BringIn(0);
		PlayerPrefs.SetInt(cur, price);
		s.SendMessage("compra");
		Assert.Equal("0", msg.CurrentPanel.name);
		Assert.Equal(0, PlayerPrefs.GetInt(cur));
	}

	// Each slot's price in its currency; one short brings in "notenough" and takes nothing.
	[Fact]
	public void Shops_PriceTables_AndNotEnough()
	{
		var b = Make<CompraBalls>();
		var o = Make<CompraBonus>();
		o.abonus = o.abonus[..3];
		var c = Cannons();
		var t = Make<CompraTraps>();
		int[] bp = { 0, 100, 150, 150, 350, 500, 2 }, tp = { 600, 600, 800, 1200, 800, 600, 600 };
		for (int i = 1; i < 7; i++) Price(b, b.manager2, b.manager1, i, i < 6 ? "CASH" : "Credit", bp[i]);
		for (int i = 0; i < 3; i++) Price(o, o.manager2, o.manager1, i, "Credit", 20);
		Price(c, c.manager2, c.manager, 1, "CASH", 5000);
		Price(c, c.manager2, c.manager, 2, "Credit", 200);
		for (int i = 0; i < 7; i++) Price(t, t.manager2, t.manager1, i, "CASH", tp[i]);
	}

	// Season slots stay locked (locker shown, buy hidden) until their season is unlocked.
	[Fact]
	public void Shops_SeasonSlotsLockedUntilUnlocked()
	{
		PlayerPrefs.SetInt("FallUnlocked", 1);
		var b = Make<CompraBalls>();
		var t = Make<CompraTraps>();
		for (int i = 4; i < 7; i++)
		{
			Show(t.manager2, i);
			Assert.Equal(i != 4, t.Locker[i].active);
			Assert.Equal(i == 4, t.buy.active);
			if (i == 6) break;
			Show(b.manager2, i);
			Assert.Equal(i != 4, b.Locker[i].active);
			Assert.Equal(i == 4, b.buy.active);
		}
	}

	static DailyBonus Daily(int bonus, int daysAgo)
	{
		DateTime d = DateTime.Now.AddDays(-daysAgo);
		PlayerPrefs.SetInt("DailyBonus", bonus);
		PlayerPrefs.SetInt("DailyBonus_Mostrou_dia", d.Day);
		PlayerPrefs.SetInt("DailyBonus_Mostrou_mes", d.Month);
		var s = Make<DailyBonus>();
		s.bonusDia1 = 10; s.bonusDia2 = 20; s.bonusDia3 = 30; s.bonusDia4 = 40; s.bonusMaxDias = 50;
		Host.Frame();
		return s;
	}

	// Played the day after (real yesterday, so month ends on the 1st), the next day's bonus (up to the fifth) goes to CASH; OK stores today.
	[Fact]
	public void DailyBonus_ConsecutiveDayAddsTheDaysBonus()
	{
		for (int b = 0; b < 6; b++)
		{
			int won = 10 * Math.Min(b + 1, 5), cash = PlayerPrefs.GetInt("CASH");
			var s = Daily(b, 1);
			Assert.Equal(cash + won, PlayerPrefs.GetInt("CASH"));
			Assert.Equal(won.ToString("00000"), s.MoedaGanha.Text);
			Assert.Equal((cash + won).ToString("00000"), s.MoedaTotal.Text);
			Assert.Equal(b >= 4, s.Dia5.active);
			Assert.Equal(b >= 2, s.Dia3.active);
			s.SendMessage("Okbotao");
			Assert.False(s.Dayly.active);
			Assert.Equal(Math.Min(b + 1, 5), PlayerPrefs.GetInt("DailyBonus"));
			Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("DailyBonus_Mostrou_dia"));
			Assert.Equal(DateTime.Now.Month, PlayerPrefs.GetInt("DailyBonus_Mostrou_mes"));
		}
	}

	// The same day adds nothing and keeps the count, also when OK was not pressed; a missed day adds nothing and starts again.
	[Fact]
	public void DailyBonus_SameDayNothing_MissedDayRestarts()
	{
		PlayerPrefs.SetInt("CASH", 60);
		Daily(3, 1);
		var s = Make<DailyBonus>(); s.bonusDia4 = 40; Host.Frame();
		Assert.Equal(4, PlayerPrefs.GetInt("DailyBonus"));
		Assert.Equal(100, PlayerPrefs.GetInt("CASH"));
		s = Daily(3, 0);
		Assert.False(s.Dayly.active);
		Assert.Equal(3, PlayerPrefs.GetInt("DailyBonus"));
		s = Daily(3, 3);
		Assert.False(s.Dayly.active);
		Assert.Equal(0, PlayerPrefs.GetInt("DailyBonus"));
		Assert.Equal(100, PlayerPrefs.GetInt("CASH"));
	}

	// Opens at the most advanced unlocked season; the arrows show only where they lead.
	[Fact]
	public void LevelSelect_OpensAtLastSeasonWithArrows()
	{
		ControleBotoes.index = -1;
		PlayerPrefs.SetInt("FallUnlocked", 1);
		PlayerPrefs.SetInt("WinterUnlocked", 1);
		var s = Make<ControleBotoes>();
		Host.Run(0.05f);
		Assert.Equal(2, s.manager.CurrentPanel.index);
		Assert.True(s.esq.active && s.dir.active);
		Show(s.manager, 4);
		Assert.True(s.esq.active && !s.dir.active);
		Show(s.manager, 0);
		Assert.True(!s.esq.active && s.dir.active);
	}

	static void Leaves<T>(int destino, Action<T> set = null) where T : Component
	{
		Assert.Empty(Host.Errors);
		Host.Reset();
		T s = Make<T>();
		if (set != null) set(s);
		Host.Frame();
		NewLoading.destino = 0;
		Esc();
		Assert.Equal("LoadingEZ", Application.loadedLevelName);
		Assert.Equal(destino, NewLoading.destino);
	}

	// Escape goes back to panel 0 or "empty", and from there (or at once) to "LoadingEZ" with destino 3 or 6.
	[Fact]
	public void BackKey_GoesBackAPanelOrLeaves()
	{
		var r = Make<Retorna2>();
		var o = Make<RetornaOptions>();
		Build.Panel(o.panelManager, 0).name = "empty";
		Build.Panel(o.panelManager, 1).name = "creditos";
		Host.Frame();
		r.manager.BringIn(1);
		o.panelManager.BringIn("creditos");
		Esc();
		Assert.Equal(0, r.manager.CurrentPanel.index);
		Assert.Equal("empty", o.panelManager.CurrentPanel.name);
		Assert.Equal("", Application.loadedLevelName);
		Leaves<Retorna>(3);
		Leaves<RetornaTrap>(6);
		Leaves<Retorna2>(3);
		Leaves<RetornaOptions>(3, s => Build.Panel(s.panelManager, 0).name = "empty");
	}

	// pickpannel opens panel N; Tab3D enlarges its tab while current; the credits roll and a tap moves on.
	[Fact]
	public void MenuHelpers_OpenPanelEnlargeTabRollCredits()
	{
		pickpannel.index = 2;
		var p = Make<pickpannel>();
		var t = Make<Tab3D>();
		t.b = Build.Panel(t.manager, 1);
		var c = Make<creditos>();
		Build.Panel(c.m, 0).name = "creditos";
		Host.Run(0.05f);
		Assert.Equal(2, p.manager.CurrentPanel.index);
		Assert.False(p.enabled);
		Assert.Equal(Vector3.one, t.transform.localScale);
		Show(t.manager, 1);
		Assert.Equal(1.2f, t.transform.localScale.x, 4);
		Show(t.manager, 0);
		Assert.Equal(1f, t.transform.localScale.x, 4);
		Assert.True(c.transform.position.y > 0 && !c.logo.active && !c.bolas.active);
		Host.Click(100, 100);
		Host.Run(0.05f);
		Assert.Equal(1, c.m.CurrentPanel.index);
		Assert.True(c.logo.active && c.bolas.active);
	}
}
