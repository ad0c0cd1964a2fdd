// Stand-in for the Game Center binding's GameCenterAchievement (outside code, not part of this project): one reported achievement.
public class GameCenterAchievement
{
	public string identifier;
	public float percentComplete;
	public bool completed;

	public GameCenterAchievement(string identifier, float percentComplete)
	{
		this.identifier = identifier;
		this.percentComplete = percentComplete;
		completed = percentComplete >= 100f;
	}

	public override string ToString()
	{
		return string.Format("<Achievement> identifier: {0}, percentComplete: {1}, completed: {2}", identifier, percentComplete, completed);
	}
}
