// Stand-in for the OpenFeint plug-in's OpenFeintFacade (outside code, not part of this project): a local sign-in service counting dashboard openings.
public class OpenFeintFacade
{
	static bool initialized;
	static bool loggedIn;
	static int dashboardOpened;

	static OpenFeintFacade()
	{
		UnityEngine.Host.OnReset += () => {
			initialized = false;
			loggedIn = false;
			dashboardOpened = 0;
		};
	}

	// Read-only state for a run: times the dashboard was opened.
	public static int DashboardOpened { get { return dashboardOpened; } }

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
	}

	public void SubmitAchievement(int achievementId)
	{
	}
}
