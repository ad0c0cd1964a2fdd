using System.Collections.Generic;
using UnityEngine;
using Xunit;
using A = Achievement;

public class AchievementTests : SceneTest
{
	// The Achievement object signed in, with the service's list loaded (its statics survive Host.Reset).
	static A Scene()
	{
		A.reset(true);
		A.usedspecial = A.autenticado = A.processing = A.done = false;
		A a = Add<A>("Achievement");
		a.fundo = new Texture2D(480, 100);
		a.GUIMENU = new GUISkin();
		a.GUIMENUIPOD = new GUISkin();
		Host.Frame(); Host.Frame();
		return a;
	}

	static bool Shows(string s) { return GUI.Drawn.Exists(d => d.Text == s || d.Texture != null && d.Texture.name == s); }

	static void Queued(params string[] ids) { Assert.Equal(ids, A.achievementsList); }

	[Fact] // Sign-in, queue reported at 100 and shown for 6 s one at a time; Game Center screens and scores.
	public void Achievements_SignInQueueBannersAndLeaderboards()
	{
		GameObject dash = Add<Dashboard>("Dashboard").gameObject;
		dash.SendMessage("abrir");
		Assert.Null(GameCenterBinding.ShownScreen);
		Scene();
		Assert.True(GameCenterBinding.isPlayerAuthenticated());
		A.unlock(2);
		A.boughtCannon(3);
		Assert.True(A.unlockfall && A.buycannon3);
		Assert.Equal(1, PlayerPrefs.GetInt(A.ComprouGattling));
		Host.Run(5.5f);
		Assert.Equal(100f, GameCenterBinding.Achievements[A.UnlockFall]);
		Assert.False(GameCenterBinding.Achievements.ContainsKey(A.ComprouGattling));
		Assert.True(Shows("Achievement Unlocked") && Shows("Fall of the living dead") && Shows("15"));
		Host.Run(1.5f);
		Queued(A.ComprouGattling);
		Assert.Equal(100f, GameCenterBinding.Achievements[A.ComprouGattling]);
		Assert.True(Shows("Say hello to my little friend") && Shows("18"));
		dash.SendMessage("abrir");
		Assert.Equal("achievements", GameCenterBinding.ShownScreen);
		A.mostrarLeaderboards();
		Assert.Equal("leaderboard", GameCenterBinding.ShownScreen);
		A.mandarLeaderboard(1234, A.LevelScores);
		Assert.Equal(1234, GameCenterBinding.Scores[A.LevelScores]);
		Assert.Equal(1234, PlayerPrefs.GetInt(A.LevelScores));
	}

	[Fact] // Screens narrower than 960 px get the small skin and a half-size banner.
	public void Banner_SmallSkinAndHalfSizeOnSmallScreens()
	{
		Screen.SetResolution(480, 320, true);
		A a = Scene();
		A.boughtCannon(2);
		Host.Run(1f);
		Assert.Same(a.GUIMENUIPOD, GUI.skin);
		Assert.Equal(new Rect(120, 0, 240, 50), GUI.Drawn[0].Rect);
	}

	[Fact] // Easy play is stored under JogouNoFacil and, after a restart, still bars the no-death award.
	public void Nothard_StoresEasyPlayThatBarsTheHardAwards()
	{
		Scene();
		MAINSCRIPT.NIVELDIF = 2;
		A.nothard();
		Assert.False(A.playednothard);
		MAINSCRIPT.NIVELDIF = 0;
		A.nothard();
		Assert.Equal(1, PlayerPrefs.GetInt("JogouNoFacil"));
		A.reset(false);
		A.killedBoss(3);
		Queued(A.matouMask, A.FinishTheGame);
	}

	[Fact] // A stored death is read back by reset(false) and cleared by reset(true).
	public void Reset_ReadsADeathBackAndEraseClearsIt()
	{
		Scene();
		A.die();
		A.reset(false);
		Assert.True(A.died);
		A.killedBoss(3);
		Queued(A.matouMask, A.FinishTheGame, A.PerfectVictory);
		A.reset(true);
		Assert.False(A.died);
	}

	[Fact] // A new player killing the three bosses with simple balls gets every boss award.
	public void KilledBoss_AllWithSimpleBallsGrantsMatouBossesSimple()
	{
		Scene();
		A.killedBoss(1); A.killedBoss(2); A.killedBoss(3);
		Queued(A.matouBox, A.matouTower, A.matouMask, A.FinishTheGame, A.MatouBossesSimple, A.FinishTheGameHardNoDeath, A.PerfectVictory);
	}

	[Fact] // Each beaten boss is read back under the key killedBoss stores it with.
	public void Reset_ReadsEachBeatenBossBack()
	{
		Scene();
		A.killedBoss(1);
		A.reset(false);
		Assert.True(A.boxboss && !A.towerboss && !A.maskboss);
	}

	[Fact] // A special ball bars the simple-ball and perfect-victory awards.
	public void SpecialBall_BarsSimpleAndPerfectAwards()
	{
		Scene();
		A.specialBall();
		Assert.Equal(1, PlayerPrefs.GetInt("USOUBALL"));
		A.killedBoss(1); A.killedBoss(2); A.killedBoss(3);
		Queued(A.matouBox, A.matouTower, A.matouMask, A.FinishTheGame, A.FinishTheGameHardNoDeath);
	}

	[Fact] // Traps 2 to 6 do not grant "buy all traps"; trap 1 completes it.
	public void BoughtTrap_AllTrapsNeedsTrapOne()
	{
		Scene();
		for (int i = 2; i <= 6; i++) A.boughtTrap(i);
		Assert.False(A.trap1 || A.buytraps);
		Queued();
		A.boughtTrap(1);
		Assert.Equal(1, PlayerPrefs.GetInt("COMPROUTRAP01"));
		Queued(A.ComprouTraps);
	}

	[Fact] // Crossing several thresholds at once grants one per kill; the count is saved and read back.
	public void KilledBear_OneThresholdPerKillAndCountSaved()
	{
		Scene();
		A.dead_bears = 850;
		A.killedBear();
		Queued(A.matou200);
		A.killedBear(); A.killedBear();
		Queued(A.matou200, A.matou500, A.matou800);
		Assert.Equal(853, PlayerPrefs.GetInt("DeadBears"));
		A.reset(false);
		Assert.True(A.k800);
		Assert.False(A.k1000);
	}

	[Fact] // Start loads the stored counts, so kills and scores add to an earlier run's.
	public void Start_LoadsStoredCountsAndScore()
	{
		A.dead_bears = A.totalscore = 0;
		PlayerPrefs.SetInt("DeadBears", 150); PlayerPrefs.SetInt(A.TotalScores, 1000);
		Add<A>("Achievement"); Host.Frame();
		A.killedBear(); A.killedBear();
		Assert.Equal(152, PlayerPrefs.GetInt("DeadBears")); Assert.Equal(1000, A.totalscore);
	}

	[Fact] // Queued only when signed in and neither pending nor listed; sign-in re-sends pending keys, the loaded list clears them.
	public void AddAchievement_SkipsSignedOutPendingOrListed()
	{
		A.achievementsList = new List<string>();
		A.addAchievement(A.matouTower);
		Queued();
		string pending = GameCenterBinding.LocalPlayerId + A.matouBox;
		PlayerPrefs.SetInt(pending, 0);
		Scene();
		Assert.Equal(100f, GameCenterBinding.Achievements[A.matouBox]);
		Assert.False(PlayerPrefs.HasKey(pending));
		A.addAchievement(A.matouBox);
		A.addAchievement(A.matouTower);
		A.addAchievement(A.matouTower);
		Queued(A.matouTower);
	}
}
