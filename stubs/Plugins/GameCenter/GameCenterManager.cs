// Stand-in for the Game Center binding's GameCenterManager (outside code, not part of this project): the service's events.
using System;
using System.Collections.Generic;

public static class GameCenterManager
{
	public static event Action<List<GameCenterAchievement>> achievementsLoaded;
	public static event Action playerAuthenticated;

	static GameCenterManager()
	{
		UnityEngine.Host.OnReset += () => { achievementsLoaded = null; playerAuthenticated = null; };
	}

	internal static void RaiseAchievementsLoaded(List<GameCenterAchievement> list)
	{
		if (achievementsLoaded != null)
			achievementsLoaded(list);
	}

	internal static void RaisePlayerAuthenticated()
	{
		if (playerAuthenticated != null)
			playerAuthenticated();
	}
}
