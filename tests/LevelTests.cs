/*
 * Checks level play, its end screens and the nuke blast by building the HUD and Gameplay objects
 * and stepping frames and simulated time. Level sets the ESTACAO and DIRECAO statics, clears the
 * death flag and wires a GamePlayGUI with four panels, bars, cannon, bonus and ball buttons before
 * one frame starts them. Tests then change Gameplay's static points, life and time or press keys,
 * and read the HUD, the current panel, PlayerPrefs and the loaded level name, which stays empty
 * until a level loads.
 */
using System.Linq;
using com.galbelor.plugins;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	static T[] Many<T>(string names, Transform parent = null) where T : Component
	{
		// One object per space-separated name, each with T and placed under parent.
		return names.Split().Select(n => { var c = new GameObject(n).AddComponent<T>(); c.transform.parent = parent; return c; }).ToArray();
	}
	static GameObject[] Objs(int n) { return Enumerable.Range(0, n).Select(i => Stage.Prefab("combo" + i)).ToArray(); }
	static string Level() { return Application.loadedLevelName; }
	static string Panel(GamePlayGUI g) { return g.manager.CurrentPanel.name; }

	static GamePlayGUI Level(int estacao, int direcao)
	{
		MAINSCRIPT.ESTACAO = estacao; MAINSCRIPT.DIRECAO = direcao; Achievement.died = false;
		Add<ControleBanners>("banners"); new GameObject("castelo(vida)"); Add<Gameplay>("gameplay");
		var g = Add<GamePlayGUI>("gui");
		g.manager = Add<UIPanelManager>("manager");
		// Tests compare these names with the current panel; "empty" is the one shown during play.
		Many<UIPanelBase>("empty pause win mensagem", g.manager.transform);
		g.loading = Add<UIPanelBase>("loading"); g.tiro = Add<UIProgressBar>("tiro"); g.vida = Add<UIProgressBar>("vida");
		g.cannons = Objs(3); g.bonus = Objs(5);
		g.terreno = new GameObject(); g.meter = new GameObject(); g.posicao = new GameObject().transform;
		g.radioballs = Many<UIRadioBtn>("a b c", new GameObject().transform); g.toggleballs = Many<UIStateToggleBtn>("a b c");
		g.ursos = Add<UIButton>("ursos"); g.gatilho = Add<UIButton>("gatilho");
		// One frame lets the scripts start.
		Host.Frame();
		return g;
	}

	// Level play: HUD, pause, shot choice, combos.
	[Fact]
	public void LevelPlay_HudPauseBallsAndCombos()
	{
		// Ball 2's count is 0 and ball 3's is 4.
		PlayerPrefs.SetInt("BALL02", 0); PlayerPrefs.SetInt("BALL03", 4);
		Add<MusicEterna>("music");
		var g = Level(1, 1);
		// Starting the level removes the music object.
		Assert.Null(GameObject.Find("music"));
		Assert.True(Physics.GetIgnoreLayerCollision(2, 15) && Physics.GetIgnoreLayerCollision(15, 15));
		// Ball 2's radio button is hidden and its toggle at state 1; ball 3's shows "04".
		Assert.False(g.radioballs[1].gameObject.active); Assert.Equal(1, g.toggleballs[1].StateNum); Assert.Equal("04", g.toggleballs[2].Text);
		Gameplay.pontos = 12; Gameplay.vida = 50; g.meter.transform.position = new Vector3(0, 2.5f, 0);
		Host.Frame(); Host.Frame();
		// With 12 points the defeat-10 action is the only one completed.
		Assert.Equal(new[] { TapjoyManager.ACTION_DEFEAT_10_ZOMBEARS }, TapjoyConnectHandler.Instance.ActionsCompleted);
		// Points are padded to four digits; life 50 fills its bar to 0.5, and the meter at height
		// 2.5 fills the shot bar to 0.5.
		Assert.Equal("0012", g.ursos.Text); Assert.Equal(0.5f, g.vida.Value); Assert.Equal(0.5f, g.tiro.Value);
		Host.Press(KeyCode.Escape); Host.Frame();
		// Escape pauses: time stops and the pause panel and ad show; a second Escape undoes all
		// three.
		Assert.True(Time.timeScale == 0 && Panel(g) == "pause" && AdWhirlLayout.Instance.Visible);
		Host.Press(KeyCode.Escape); Host.Frame();
		Assert.True(Time.timeScale == 1 && Panel(g) == "empty" && !AdWhirlLayout.Instance.Visible);
		Host.Press(KeyCode.Joystick1Button0); Host.Frame(); Assert.True(GamePlayGUI.fire);
		// The bala3 message selects index 2.
		g.SendMessage("bala3"); Assert.Equal(2, Gameplay.bomba);
		PlayerPrefs.SetInt("BALL03", 0); Host.Frame();
		// When ball 3's count reaches 0 the next frame falls back to the first ball and hides ball
		// 3's button.
		Assert.True(Gameplay.bomba == 0 && g.radioballs[0].Value && !g.radioballs[2].gameObject.active);
		GamePlayGUI.combo.Add(3); Host.Frame();
		Assert.Equal(1, Stage.Count("combo1"));
	}

	// Time-out vs death.
	[Theory, InlineData(false), InlineData(true)]
	public void TimeOutWinsTheWave_DeathLoadsGameOver(bool dies)
	{
		MAINSCRIPT.WAVESWINTER2 = 0;
		var g = Level(3, 2);
		// Death is zero life; time-out is zero time.
		if (dies) Gameplay.vida = 0; else Gameplay.tempo = 0;
		Host.Frame();
		// Either way time stops; only time-out adds a won wave to WAVESWINTER2.
		Assert.True(Time.timeScale == 0 && MAINSCRIPT.WAVESWINTER2 == (dies ? 0 : 1));
		Assert.True(Achievement.died == dies && g.loading.IsShown == dies && Panel(g) == (dies ? "empty" : "win"));
		// Nothing loads before 3 s; just after, death opens "Game Over" and time-out "LoadingEZ".
		Host.Run(2.9f); Assert.Equal("", Level());
		Host.Run(0.2f); Assert.Equal(dies ? "Game Over" : "LoadingEZ", Level());
	}

	// Last stage unlocks the season; all waves won bring the boss.
	[Theory, InlineData(5), InlineData(1)]
	public void LastStageUnlocksNextSeason_AllWavesWonBringTheBoss(int direcao)
	{
		// Direction 1 has one win and directions 2 to 4 two each.
		MAINSCRIPT.WAVESFALL1 = 1; MAINSCRIPT.WAVESFALL2 = MAINSCRIPT.WAVESFALL3 = MAINSCRIPT.WAVESFALL4 = 2;
		var g = Level(2, direcao);
		Gameplay.tempo = 0; Host.Frame();
		bool boss = direcao == 1;
		// Direction 5 unlocks winter and shows the win panel; for direction 1 the last needed win
		// brings the message panel and no unlock.
		Assert.Equal(boss ? 0 : 1, PlayerPrefs.GetInt("WinterUnlocked")); Assert.Equal(boss ? "mensagem" : "win", Panel(g));
		Host.Press(KeyCode.Escape); Host.Frame();
		// Escape then loads LoadingEZ only after the message panel.
		Assert.Equal(boss ? "LoadingEZ" : "", Level());
	}

	// Clock speed per season.
	[Fact]
	public void Clock_SpeedPerSeason()
	{
		MAINSCRIPT.DIRECAO = 1;
		float[] speed = { 2, 1.5f, 1, 1, 0 };
		for (int s = 1; s <= 5; s++)
		{
			MAINSCRIPT.ESTACAO = s;
			var gp = Add<Gameplay>("gameplay"); Host.Frame();
			Assert.Equal(s - 1, MAINSCRIPT.NIVELDIF);
			float t = Gameplay.tempo; Host.Run(1);
			// The clock falls 2, 1.5, 1, 1 and 0 per second for ESTACAO 1 to 5, within 0.001;
			// NIVELDIF is ESTACAO minus 1.
			Assert.Equal(speed[s - 1], t - Gameplay.tempo, 3);
			// Destroyed at once so the next Gameplay is alone.
			Object.DestroyImmediate(gp.gameObject);
		}
	}

	// Victory screen.
	[Fact]
	public void Victory_ScoresCountsAndMovesOn()
	{
		Add<ControleBanners>("banners");
		Gameplay.pontos = Gameplay.COMBOS = 100; Gameplay.vida = 75; Gameplay.dinheiro = 50;
		PlayerPrefs.SetInt("CASH", 1000); Achievement.totalscore = 10; MAINSCRIPT.ESTACAO = 1; MAINSCRIPT.DIRECAO = 3;
		var v = Add<EZVitoria>("vitoria"); v.musica = v.gameObject.AddComponent<AudioSource>();
		var t = Many<UIButton>("u c v d"); v.ursos = t[0]; v.combos = t[1]; v.vida = t[2]; v.dinheiro = t[3];
		var map = Add<EZMapasVitoria>("map"); map.estacao = 1; map.direcoes = Objs(4);
		var other = Add<EZMapasVitoria>("other"); other.estacao = 2;
		Host.Frame();
		// Level score 150; the total 160 is the earlier 10 plus 150; CASH grows by 200.
		Assert.Equal(new[] { 150, 160, 1200 }, new[] { Achievement.LevelScores, Achievement.TotalScores, "CASH" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.Equal("0001", v.ursos.Text);
		// Only the DIRECAO 3 marker, index 2, shows, and the map for ESTACAO 2 is hidden.
		Assert.Equal(new[] { false, false, true, false }, map.direcoes.Select(d => d.active)); Assert.False(other.gameObject.active);
		Host.Click(1, 1); Host.Frame();
		// A click jumps the bears counter from 0001 to its full 0100.
		Assert.Equal("0100", v.ursos.Text); Assert.Equal("0001", v.combos.Text);
		v.SendMessage("checavit"); Host.Frame();
		// checavit loads LoadingEZ with destino 6; with ESTACAO 5 it loads "Win".
		Assert.Equal("LoadingEZ", Level()); Assert.Equal(6, NewLoading.destino);
		MAINSCRIPT.ESTACAO = 5; v.checavit(); Host.Frame();
		Assert.Equal("Win", Level());
	}

	// Game over.
	[Fact]
	public void GameOver_SoundMessageAndMenu()
	{
		MAINSCRIPT.VOL = 0.5f; EZGameOver.contador = 20;
		var o = Many<EZGameOver>("a b");
		foreach (var e in o)
		{
			e.derrota = true; e.mensagem = new GameObject(); e.som = e.gameObject.AddComponent<AudioSource>(); e.som.clip = new AudioClip();
		}
		Host.Frame();
		Assert.Equal(0.5f, AudioSource.Played[0].volume);
		// Only the first script shows its message, and the shared contador becomes 2.
		Assert.True(o[0].mensagem.active && !o[1].mensagem.active && EZGameOver.contador == 2);
		Host.Run(8.4f); Assert.Equal("", Level());
		// By 8.4 s the first message has risen to about 155.54 while the second stays at 0; the
		// menu loads by 8.6 s.
		Assert.Equal(155.5427f, o[0].mensagem.transform.position.y, 3); Assert.Equal(0f, o[1].mensagem.transform.position.y);
		Host.Run(0.2f); Assert.Equal("Menu", Level());
	}

	// Nuke blast: the volumes are restored.
	[Fact]
	public void NukeBlast_MutesShowsPanelAndRestoresVolumes()
	{
		MAINSCRIPT.VOL = 0.8f; MAINSCRIPT.SFX = 0.6f;
		var p = Add<UIPanelBase>("nuke");
		var e = Add<ExplosaoCogumeloEZ>("blast"); e.som = e.gameObject.AddComponent<AudioSource>(); e.som.clip = new AudioClip();
		Host.Frame();
		// The blast mutes VOL and SFX, shows the panel and plays its sound at the SFX value from
		// before muting.
		Assert.True(MAINSCRIPT.VOL == 0 && MAINSCRIPT.SFX == 0 && p.IsShown); Assert.Equal(0.6f, AudioSource.Played[0].volume);
		Host.Run(2.1f);
		// After 2.1 s the panel is hidden and VOL is partway back.
		Assert.False(p.IsShown); Assert.InRange(MAINSCRIPT.VOL, 0.1f, 0.4f);
		// The sound pauses while time is stopped and resumes when it runs.
		Time.timeScale = 0; Host.Frame(); Assert.False(e.som.isPlaying);
		Time.timeScale = 1; Host.Frame(); Assert.True(e.som.isPlaying);
		Host.Run(2);
		// By about 4 s the blast object is gone and both volumes are back to 0.8 and 0.6.
		Assert.True(e == null); Assert.Equal(0.8f, MAINSCRIPT.VOL); Assert.Equal(0.6f, MAINSCRIPT.SFX);
	}
}
