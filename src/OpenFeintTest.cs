using UnityEngine;

/// <summary>
/// Test screen for OpenFeint. Each button is enabled only once the step before it can work.
/// </summary>
public class OpenFeintTest : MonoBehaviour
{
	private OpenFeintFacade openFeint;
	
	void Start()
	{
		// Create the OpenFeint facade
		openFeint = new OpenFeintFacade();
	}
	
	/// <summary>
	/// GUI.enabled carries over from one button to the next. It is set back to true at the end so
	/// later OnGUI drawing is not greyed out.
	/// </summary>
	void OnGUI() 
	{
		// The OpenFeint login data; needed before initializing
		string productKey = null; // YOUR_3RD_PARTY_APP_ID
		string productSecret = null; // YOUR_3RD_PARTY_APP_SECRET
		string appDisplayName = null; // YOUR_APP_DISPLAY_NAME
		string listenerClass = null; // The class responsible for communicating with OpenFeint
		// While this is null, both submit buttons stay disabled, the achievement one included,
		// because of the &= below.
		string leaderboardID = null; // YOUR_LEADERBOARD_ID
		
		// Score testing
		int score = 42;
		
		// Achievement testing
		int achievementPhysicalId = 1337; // YOUR_ACHIEVEMENT_PHYSICAL_ID
		
		// Disable the button if we're already initialized and logged in
		GUI.enabled = productKey != null
				   && productSecret != null
				   && appDisplayName != null
				   && listenerClass != null
				   && !openFeint.isInitialized();
		
		// Draw the initialization button
		if (GUI.Button(new Rect(10,10,300,80), GUI.enabled ? "Initialize OpenFeint" : openFeint.isUserLoggedIn() ? "OpenFeint Initialized" : openFeint.isInitialized() ? "Initializing..." : "Error: Provide OpenFeint login data"))
		{
			// Initialize OpenFeint
			openFeint.Init(productKey,
			               productSecret,
			               appDisplayName,
			               listenerClass,
				           default(OpenFeint.OFDeviceOrientation));
		}
		
		// Re-enable the GUI
		GUI.enabled = openFeint.isUserLoggedIn();
		
		// Draw the dashboard button
		if (GUI.Button(new Rect(10,110,300,80), "Open OpenFeint Dashboard"))
        {
			// Open the OpenFeint dashboard
			openFeint.OpenDashboard();
        }
		
		// Re-enable the GUI if we have a leaderboardID specified
		GUI.enabled &= leaderboardID != null;
		
		// Draw the submit score button
		if (GUI.Button(new Rect(10,210,300,80), "Submit score (" + score + ") to " + leaderboardID))
        {
			// Submit some score data
			openFeint.SubmitScore(leaderboardID, score);
        }
		
		// Draw the submit achievement button
		if (GUI.Button(new Rect(10,310,300,80), "Submit achievement (" + achievementPhysicalId + ") to OpenFeint"))
        {
			// Submit the achievement
			openFeint.SubmitAchievement(achievementPhysicalId);
        }
		
		// Re-enable the GUI
		GUI.enabled = true;
	}
}
