// Stand-in for the Game Center binding's GameCenterBinding (outside code, not part of this project): a local sign-in service keeping what is reported.
using System.Collections.Generic;

public static class GameCenterBinding
{
	public const string LocalPlayerId = "local-player";

	static string player;
	static readonly Dictionary<string, float> achievements = new Dictionary<string, float>();
	static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
	static string shownScreen;

	static GameCenterBinding()
	{
		UnityEngine.Host.OnReset += () => {
			player = null;
			achievements.Clear();
			scores.Clear();
			shownScreen = null;
		};
	}

	// Read-only state for a run: the percent kept for each achievement id (the highest reported),
	// the last score for each leaderboard and the screen shown ("achievements", "leaderboard" or null).
	public static IReadOnlyDictionary<string, float> Achievements { get { return achievements; } }
	public static IReadOnlyDictionary<string, long> Scores { get { return scores; } }
	public static string ShownScreen { get { return shownScreen; } }

	public static bool isGameCenterAvailable()
	{
		return true;
	}

	public static void authenticateLocalPlayer()
	{
		player = LocalPlayerId;
		GameCenterManager.RaisePlayerAuthenticated();
	}

	public static bool isPlayerAuthenticated()
	{
		return player != null;
	}

	public static string playerIdentifier()
	{
		return player;
	}

	// Ignored while nobody is signed in; progress never goes down.
	public static void reportAchievement(string identifier, float percentComplete)
	{
		if (player == null || identifier == null)
			return;
		float old;
		if (!achievements.TryGetValue(identifier, out old) || percentComplete > old)
			achievements[identifier] = percentComplete;
	}

	public static void getAchievements()
	{
		if (player == null)
			return;
		List<GameCenterAchievement> list = new List<GameCenterAchievement>();
		foreach (KeyValuePair<string, float> a in achievements)
			list.Add(new GameCenterAchievement(a.Key, a.Value));
		GameCenterManager.RaiseAchievementsLoaded(list);
	}

	public static void reportScore(long score, string leaderboardId)
	{
		if (player == null || leaderboardId == null)
			return;
		scores[leaderboardId] = score;
	}

	public static void showAchievements()
	{
		if (player != null)
			shownScreen = "achievements";
	}

	public static void showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope timeScope)
	{
		if (player == null)
			return;
		shownScreen = "leaderboard";
	}
}
