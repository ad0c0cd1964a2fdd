// Stand-in for the OpenFeint plug-in's OpenFeintFacade (outside code, not part of this project): a local sign-in service keeping what is submitted.
using System.Collections.Generic;

public class OpenFeintFacade
{
	static bool initialized;
	static bool loggedIn;
	static int dashboardOpened;
	static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
	static readonly List<int> achievements = new List<int>();

	static OpenFeintFacade()
	{
		UnityEngine.Host.OnReset += () => {
			initialized = false;
			loggedIn = false;
			dashboardOpened = 0;
			scores.Clear();
			achievements.Clear();
		};
	}

	// Read-only state for a run: times the dashboard was opened, the last score for each
	// leaderboard, the achievements unlocked.
	public static int DashboardOpened { get { return dashboardOpened; } }
	public static IReadOnlyDictionary<string, long> Scores { get { return scores; } }
	public static IReadOnlyList<int> Achievements { get { return achievements; } }

	// With every piece of login data given, initialises and signs the local user in; without it
	// nothing initialises.
	public void Init(string productKey, string productSecret, string displayName, string listenerClass, OpenFeint.OFDeviceOrientation orientation)
	{
		if (string.IsNullOrEmpty(productKey) || string.IsNullOrEmpty(productSecret)
			|| string.IsNullOrEmpty(displayName) || string.IsNullOrEmpty(listenerClass))
			return;
		initialized = true;
		loggedIn = true;
	}

	public bool isInitialized()
	{
		return initialized;
	}

	public bool isUserLoggedIn()
	{
		return loggedIn;
	}

	public void OpenDashboard()
	{
		if (loggedIn)
			dashboardOpened++;
	}

	public void SubmitScore(string leaderboardId, long score)
	{
		if (loggedIn && leaderboardId != null)
			scores[leaderboardId] = score;
	}

	public void SubmitAchievement(int achievementId)
	{
		if (loggedIn && !achievements.Contains(achievementId))
			achievements.Add(achievementId);
	}
}
